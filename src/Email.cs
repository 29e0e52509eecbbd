using System.Net;
using System.Net.Mail;
using System.Net.Security;
using UnityEngine;

public class Email : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// A mail goes out each time a scene with this component starts.
		Send("Yooooo");
	}
	public static void Send(string message)
    {
        MailMessage mail = new MailMessage();
        
        mail.From = new MailAddress("levels@mail.example");
        mail.To.Add("levels@mail.example");
        mail.Subject = "Subject";
		mail.Body = message;

        SmtpClient smtpServer = new SmtpClient(System.Environment.GetEnvironmentVariable("SMTP_HOST") ?? "smtp.gmail.com");

        // With port 587 and EnableSsl, the client upgrades the connection with STARTTLS.
        smtpServer.Port = 587;
        smtpServer.Credentials = new System.Net.NetworkCredential("levels@mail.example", System.Environment.GetEnvironmentVariable("SMTP_PASSWORD"));
        smtpServer.EnableSsl = true;
		// This callback is static and process-wide, replacing any earlier one. It accepts a
		// certificate only when there are no policy errors.
		ServicePointManager.ServerCertificateValidationCallback = (s, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
        // Send blocks until done and throws on failure; nothing here catches it, but the message
        // and the client are disposed either way.
        try {
            smtpServer.Send(mail);
        } finally {
            mail.Dispose();
            smtpServer.Dispose();
        }
        Debug.Log("success");
    }
}
