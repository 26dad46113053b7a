// STAND-IN for the fax server that the deposit PDFs are faxed through, which is not part of this
// code. A fax to a 10-digit number is queued as a copy of the file in the folder of the setting
// UtilSettings:FaxOutboxFolder, named after the number; another number or a missing file fails.
using System;
using System.IO;
using System.Linq;

namespace Utility.Standard.Util
{
    public static class FaxSender
    {
        public static bool doFax(string faxNo, string filePath)
        {
            string digits = new string((faxNo ?? string.Empty).Where(char.IsDigit).ToArray());
            if (digits.Length != 10 || !File.Exists(filePath))
                return false;
            string outbox = Constants.Configuration["UtilSettings:FaxOutboxFolder"];
            Directory.CreateDirectory(outbox);
            File.Copy(filePath, Path.Combine(outbox, digits + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Path.GetFileName(filePath)));
            return true;
        }
    }
}
