// Stand-in for the mail server: a plain SMTP server that keeps each mail it is given.
using System.Net;
using System.Net.Sockets;
using System.Text;

static class Smtp
{
    public static readonly List<object> Mails = new();

    public static void Start(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(() => { while (true) { var client = listener.AcceptTcpClient(); new Thread(() => Serve(client)).Start(); } }) { IsBackground = true }.Start();
    }

    static void Serve(TcpClient client)
    {
        using var stream = client.GetStream();
        var reader = new StreamReader(stream, Encoding.Latin1);
        var writer = new StreamWriter(stream, Encoding.Latin1) { NewLine = "\r\n", AutoFlush = true };
        string from = null;
        var to = new List<string>();
        writer.WriteLine("220 127.0.0.1 SMTP stand-in");
        for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
        {
            // Only the first word of a line is looked at. AUTH is granted at once without checking
            // any credentials, and any verb not handled here gets 250 OK. A real SMTP server
            // checks credentials and answers unknown commands with a 5xx error.
            string verb = line.Split(' ')[0].ToUpperInvariant();
            if (verb == "EHLO") { writer.WriteLine("250-127.0.0.1"); writer.WriteLine("250 8BITMIME"); }
            else if (verb == "MAIL") { from = line.Substring(line.IndexOf(':') + 1).Trim(' ', '<', '>'); to.Clear(); writer.WriteLine("250 OK"); }
            else if (verb == "RCPT") { to.Add(line.Substring(line.IndexOf(':') + 1).Trim(' ', '<', '>')); writer.WriteLine("250 OK"); }
            else if (verb == "DATA")
            {
                writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                var data = new StringBuilder();
                for (string text = reader.ReadLine(); text != null && text != "."; text = reader.ReadLine())
                    data.Append(text.StartsWith("..") ? text.Substring(1) : text).Append("\r\n");
                lock (Mails) Mails.Add(new { From = from, To = to.ToArray(), Data = data.ToString() });
                writer.WriteLine("250 OK queued");
            }
            else if (verb == "AUTH") writer.WriteLine("235 Authentication succeeded");
            else if (verb == "QUIT") { writer.WriteLine("221 Bye"); return; }
            else writer.WriteLine("250 OK");
        }
    }
}
