/*
 * Sends one UTF-8 HTML message over SMTP and reports the outcome as a string, "OK" on success and
 * otherwise the exception message, so no error reaches the caller.
 */
using System;

namespace FenbeRio.Controllers
{
  public class SendMail
  {
    public string EnviarEmail(string psmtp_server, int psmtp_server_port, bool psmtp_ssl, string psmtp_usuario, string psmtp_senha, string pemail, string passunto, string pmenssagen)
    {
      try
      {

        System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
        // The SMTP user name doubles as the sender address, so if it is not a valid mail address
        // the MailAddress constructor throws and its message is returned.
        message.From = new System.Net.Mail.MailAddress(psmtp_usuario);
        message.To.Add(new System.Net.Mail.MailAddress(pemail));
        message.Subject = passunto; 
        message.Body = pmenssagen;
        message.IsBodyHtml = true;
        message.Priority = System.Net.Mail.MailPriority.Normal;
        message.BodyEncoding = System.Text.Encoding.UTF8;
        message.SubjectEncoding = System.Text.Encoding.UTF8;

        using (System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(psmtp_server))
        {

          smtp.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
          smtp.Port = psmtp_server_port;
          smtp.EnableSsl = psmtp_ssl;

          if (psmtp_ssl)
          {
            smtp.UseDefaultCredentials = true;
            // This setting is process-wide and stays in force for every later connection, not only
            // this client.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
          }
          else
          {
            smtp.UseDefaultCredentials = false;
          }

          // Assigned after UseDefaultCredentials, so these credentials are the ones used in both
          // branches.
          smtp.Credentials = new System.Net.NetworkCredential(psmtp_usuario, psmtp_senha);
          // Timeout is in milliseconds: 250000 gives 250 seconds before Send fails.
          smtp.Timeout = 250000;
          smtp.Send(message);
        }
        return "OK";
      }
      catch (Exception ex)
      {
        return ex.Message;
      }
    }
  }
}
