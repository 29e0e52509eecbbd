// A stand-in SMTP server for this machine only, used in place of the outside mail server.
// It is not a real mail server: it keeps nothing and forwards nothing, it only prints each
// message it receives. It is built on the SmtpServer package and listens on 127.0.0.1:587
// with STARTTLS, using a self-signed certificate for "localhost" that is made at every start.
using System;
using System.Buffers;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MimeKit;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.Net;
using SmtpServer.Protocol;
using SmtpServer.Storage;

namespace Smtp {
	public class SmtpReplacement {
		const string DefaultCertificatePath = "/tmp/smtp-replacement/localhost.pem";

		readonly SmtpServer.SmtpServer server;
		readonly Task running;

		SmtpReplacement (SmtpServer.SmtpServer server, Task running) {
			this.server = server;
			this.running = running;
		}

		// Makes a fresh certificate, writes it to certificatePath as PEM, and returns once the
		// server accepts connections on 127.0.0.1:587.
		public static SmtpReplacement Start (string certificatePath, TextWriter output) {
			var certificate = MakeCertificate ();
			var folder = Path.GetDirectoryName (Path.GetFullPath (certificatePath));
			Directory.CreateDirectory (folder);
			File.WriteAllText (certificatePath, certificate.ExportCertificatePem () + "\n");

			var options = new SmtpServerOptionsBuilder ()
				.ServerName ("localhost")
				.Endpoint (endpoint => endpoint
					.Endpoint (new IPEndPoint (IPAddress.Loopback, 587))
					.Certificate (certificate))
				.Build ();
			var listeners = new EndpointListenerFactory ();
			var started = new TaskCompletionSource (TaskCreationOptions.RunContinuationsAsynchronously);
			listeners.EndpointStarted += (sender, e) => started.TrySetResult ();
			var services = new SmtpServer.ComponentModel.ServiceProvider ();
			services.Add (listeners);
			services.Add (new DelegatingUserAuthenticator ((user, password) => true));
			services.Add (new PrintingStore (output));

			var server = new SmtpServer.SmtpServer (options, services);
			var running = Task.Run (() => server.StartAsync (CancellationToken.None));
			// A failed start (for example, the port is taken) ends "running" with the error.
			Task.WhenAny (started.Task, running).Result.GetAwaiter ().GetResult ();
			if (!started.Task.IsCompleted)
				throw new InvalidOperationException ("The SMTP replacement stopped before it started listening.");
			return new SmtpReplacement (server, running);
		}

		// Stops the server and frees the port.
		public void Stop () {
			server.Shutdown ();
			server.ShutdownTask.GetAwaiter ().GetResult ();
			running.GetAwaiter ().GetResult ();
		}

		static X509Certificate2 MakeCertificate () {
			using var key = RSA.Create (2048);
			var request = new CertificateRequest ("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			var names = new SubjectAlternativeNameBuilder ();
			names.AddDnsName ("localhost");
			request.CertificateExtensions.Add (names.Build ());
			var now = DateTimeOffset.UtcNow;
			return request.CreateSelfSigned (now.AddDays (-1), now.AddYears (1));
		}

		// Writes each message as "Subject: ...", the decoded body text, and a blank line.
		class PrintingStore : MessageStore {
			readonly TextWriter output;

			public PrintingStore (TextWriter output) {
				this.output = output;
			}

			public override Task<SmtpResponse> SaveAsync (ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken) {
				using var stream = new MemoryStream (buffer.ToArray ());
				var message = MimeMessage.Load (stream, cancellationToken);
				var body = (message.TextBody ?? "").Replace ("\r\n", "\n");
				// The line break that ends the message data is not part of the sender's Body.
				if (body.EndsWith ("\n"))
					body = body.Substring (0, body.Length - 1);
				lock (output) {
					output.WriteLine ("Subject: " + message.Subject);
					output.WriteLine (body);
					output.WriteLine ();
					output.Flush ();
				}
				return Task.FromResult (SmtpResponse.Ok);
			}
		}

		static void Main (string[] args) {
			var certificatePath = args.Length > 0 ? args[0] : DefaultCertificatePath;
			var smtp = Start (certificatePath, Console.Out);
			lock (Console.Out)
				Console.WriteLine ("SMTP replacement listening on 127.0.0.1:587 (STARTTLS); certificate: " + Path.GetFullPath (certificatePath));
			var stop = new ManualResetEventSlim ();
			Console.CancelKeyPress += (sender, e) => {
				e.Cancel = true;
				stop.Set ();
			};
			stop.Wait ();
			smtp.Stop ();
		}
	}
}
