using System.Configuration;
using System.Net.Configuration;
using System.Net.Mail;
using System.Text;
using ELLADOR.KeepMoney.Configuration;

namespace ELLADOR.KeepMoney.Util
{
    /// <summary>
    /// Sends the user's feedback by SMTP. Server, port and sender come from the
    /// system.net/mailSettings section of the program's .config file.
    /// </summary>
    public class Mail
    {
        private const string feedbackAddress = "feedback@homebudget.example";

        public void SendMail(string text)
        {
            SmtpSection smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");

            MailMessage message = new MailMessage(smtp.From, feedbackAddress);
            message.Subject = AppDefines.fullName + " " + AppDefines.version + " 信息反馈";
            message.SubjectEncoding = Encoding.UTF8;
            message.Body = text;
            message.BodyEncoding = Encoding.UTF8;

            using (SmtpClient client = new SmtpClient())
            {
                client.Send(message);
            }
            message.Dispose();
        }
    }
}
