// The message-catalog keys and the file suffixes are nested in Constants (Constants.ErrorMessages,
// Constants.CredentialFileSuffix), as IRPPermitController and the other controllers name them through
// "using static Utility.Standard.Util.Constants". SelfRegistrationController names them without that
// import; these aliases give every file of the app the same types.
global using ErrorMessages = Utility.Standard.Util.Constants.ErrorMessages;
global using CredentialFileSuffix = Utility.Standard.Util.Constants.CredentialFileSuffix;
