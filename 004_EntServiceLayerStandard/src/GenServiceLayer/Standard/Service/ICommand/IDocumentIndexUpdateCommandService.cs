namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IDocumentIndexUpdateCommandService
    {
        /// <summary>Indexes a document in the document-management service; returns its message, empty when it was indexed.</summary>
        string generateUpdateDocumentIndex(int docRefNbr, string juris, string[] paramNames, string[] paramValues, string encryptedUserId, string encryptedPassword, string base64LocId, string tokenId, string language);
    }
}
