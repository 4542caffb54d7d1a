// Stand-in for the SMS provider's gateway, which can't be had here: instead of sending, it
// appends each number and text to the outbox file that App.config names (appSettings SmsOutbox).
using System;
using System.Configuration;
using System.IO;

namespace SmsGateway
{
    public static class SmsServisi
    {
        /// <summary>Returns whether the message was handed on; a blank number is refused.</summary>
        public static bool Gonder(string gsm, string mesaj)
        {
            if (string.IsNullOrWhiteSpace(gsm))
                return false;
            try
            {
                File.AppendAllText(ConfigurationManager.AppSettings["SmsOutbox"], gsm + "\t" + mesaj.Replace("\r", "").Replace("\n", " ") + Environment.NewLine);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
