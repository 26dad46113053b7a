// STAND-IN for the document-management service (DMS) that indexes scanned documents, which is not
// part of this code. It knows the documents of its own small list by reference number and keeps
// the index values it was sent.
using System.Collections.Generic;
using GenServiceLayer.Standard.Service.ICommand;

namespace GenServiceLayer.Standard.Service.Command
{
    public class DocumentIndexUpdateCommandService : IDocumentIndexUpdateCommandService
    {
        private static readonly HashSet<int> Documents = new HashSet<int> { 5001, 5002, 5003 };

        public static Dictionary<int, string[]> Indexed { get; } = new Dictionary<int, string[]>();

        public string generateUpdateDocumentIndex(int docRefNbr, string juris, string[] paramNames, string[] paramValues, string encryptedUserId, string encryptedPassword, string base64LocId, string tokenId, string language)
        {
            if (!Documents.Contains(docRefNbr))
                return "Document " + docRefNbr + " not found.";
            lock (Indexed)
                Indexed[docRefNbr] = paramValues;
            return string.Empty;
        }
    }
}
