using UnityEngine;
using System.Net;
using System.Net.Mail;
using System.Net.Security;

 public class SendMail
	{

		string horizontalWalls;
		string verticalWalls;
		string enemiesString;
		string thingsString;
		
		/// <summary>
		///  email constructor to send mail in editor
		/// </summary>
		/// <param name="hwalls">string of horizontal walls</param>
		/// <param name="vwalls">string of vertical walls</param>
		/// <param name="enemies">string of enemy positions</param>
		/// <param name="things">string of starting thing positions</param>
		public SendMail(string hwalls, string vwalls, string enemies, string things)
		{
			horizontalWalls = hwalls;
			verticalWalls = vwalls;
			enemiesString = enemies;
			thingsString = things;
		}
		/// <summary>
		///  emails the layout of the new level to a fixed address to be added to the level design
		/// </summary>
   		public void Send()
    	{
        	var mail = new MailMessage();
        	mail.From = new MailAddress("level-designer@mail.example");

        	mail.To.Add("level-designer@mail.example");
        	mail.Subject = "New Gballs Level";
        	// Lines run vertical walls, horizontal walls, enemies, things. The first two are in
        	// reverse of the constructor's order.
        	mail.Body = verticalWalls + "\n" + horizontalWalls + "\n" + enemiesString + "\n" + thingsString;

        	var smtp = new SmtpClient(System.Environment.GetEnvironmentVariable("SMTP_HOST") ?? "smtp.gmail.com")
                   	{	Port = 587,
                        Credentials = new NetworkCredential("level-designer@mail.example", System.Environment.GetEnvironmentVariable("SMTP_PASSWORD")),
                        EnableSsl = true,
            };
        	// This callback is process-wide. From here on, every TLS connection accepts a
        	// certificate only when it has no policy errors.
        	ServicePointManager.ServerCertificateValidationCallback = (s, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
        	// Send blocks and throws on failure, so "success" logs only after the server accepts
        	// the mail. The message and the client are disposed either way.
        	try {
        		smtp.Send(mail);
        	} finally {
        		mail.Dispose();
        		smtp.Dispose();
        	}
        	Debug.Log("success");
    	}
	}
