/*
 * Sends card-payment requests to two remote back ends and writes their answers into the caller's
 * McsOnMpgResponseDto. A SOAP payment service handles transaction inquiry and refund, each through
 * a fresh generated client. A JSON-over-HTTP CPS service handles query, credit and void, and each
 * of those methods first inserts a UIC master row built from the session context, then updates
 * that same row with the request XML and later the response XML, so the stored record shows how
 * far the exchange got. The inquiry and query methods return the filled DTO, refund and credit
 * return an AppErrors that stays empty unless a failure was reported, and void only logs. When the
 * deployment environment variable matches BO_ENVIRONMENT_VARIABLE, the inquiry and all three CPS
 * methods skip the network and fill in fixed sample values, while refund always calls out.
 */
using System;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using System.ServiceModel;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.CPSPayment;
using System.Net.Http.Headers;
using System.Text;
using GenDataLayer.Standard.Dao;
using System.Net.Http;
using Newtonsoft.Json;

namespace EntUICOutbound.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Holds no per-call state beyond the logger and two DAOs; every method builds its own client,
    /// request and UIC master DTO, and blocks on .Result for each remote call, so work runs
    /// synchronously on the calling thread.
    /// </summary>
    internal class WebUserCardPaymentCommandService : Service.ICommand.IWebUserCardPaymentCommandService
    {
        /// <summary>
        /// Used only by getRefundForMPGCancellation, to look up the session user's mainframe user
        /// id from which the office and operator numbers are cut.
        /// </summary>
        private readonly MvUserDao _MvUserDao;
        /// <summary>
        /// Each CPS method passes one UICMasterDto instance to it: inserted once, then updated as
        /// the request XML and the response XML become known.
        /// </summary>
        private readonly UICMasterDao _UICMasterDao;
        /// <summary>
        /// Scoped to this class type; each public method writes entry and exit lines plus request
        /// and response dumps through it.
        /// </summary>
        AppLogger logger = new(typeof(WebUserCardPaymentCommandService));
         
        /// <summary>
        /// Both DAOs come from the caller and are not null-checked here, so a missing one only
        /// shows up when a method that uses it runs.
        /// </summary>
        public WebUserCardPaymentCommandService(MvUserDao mvUserDao, UICMasterDao uicMasterDao)
        { 
            _MvUserDao = mvUserDao;
            _UICMasterDao = uicMasterDao;
        }

        /// <summary>
        /// Creates a new SOAP client and replaces its endpoint address with the one from
        /// AppSettings; callers make one per operation and close it in their finally block.
        /// </summary>
        private WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient getNewClient()
        {
            WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient paymentServicePortTypeClient = new WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient();
            // Setting the address here, before any operation is invoked, decides which host
            // receives every request sent through this client.
            paymentServicePortTypeClient.Endpoint.Address = new EndpointAddress(AppSettings.EndPointAEndpointAddress_WebUserCardPaymentServiceProxy);
            return paymentServicePortTypeClient;
        }

        /// <summary>
        /// Asks the SOAP service for the state of the transaction named by the DTO's TransactionId
        /// and ConfirmationNbr, then writes the outcome into the same DTO instance and returns it.
        /// Result2, Code2, Message2, card details, time and amount are filled on any non-null
        /// response; auth code, operation name, reference, terminal and effective date only on
        /// success. Any exception is logged and rethrown wrapped, with the original kept as
        /// InnerException.
        /// </summary>
        public McsOnMpgResponseDto updateQueryPaymentTransaction(McsOnMpgResponseDto mcsOnMpgResponseDto, string appCodeForMPG)
        {
            logger.debug("Entering WebUserCardPaymentServiceImpl.updateQueryPaymentTransaction()");

            WebUserCardPaymentServiceProxy.TransactionInquiryRequest transactionInquiryRequest = null;
            // Declared before the try so the finally block can reach it; it stays null in the
            // sample branch, where the null check below skips Close.
            WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient PaymentServicePortTypeClient = null;
            WebUserCardPaymentServiceProxy.TransactionInquiryResponse transactionInquiryResponse = null;

            // TLS setup, request building and response mapping share one try, so a failure partway
            // through leaves the DTO partly filled and surfaces as the wrapped exception below.
            try
            {
                //---set tslconfiguration
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y");
                //---

                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, Constants.BO_ENVIRONMENT_VARIABLE))
                {

                    // Real path, taken whenever the deployment environment variable does not match
                    // BO_ENVIRONMENT_VARIABLE.
                    PaymentServicePortTypeClient = getNewClient();

                    transactionInquiryRequest = new WebUserCardPaymentServiceProxy.TransactionInquiryRequest();
                    // The request only echoes values already in the DTO, so TransactionId,
                    // ConfirmationNbr and EncodedMessage must be set before this method is called.
                    transactionInquiryRequest.transactionId = mcsOnMpgResponseDto.TransactionId;
                    transactionInquiryRequest.confirmationNumber = mcsOnMpgResponseDto.ConfirmationNbr;
                    transactionInquiryRequest.responseMessage = mcsOnMpgResponseDto.EncodedMessage;
                    transactionInquiryRequest.tokenCreationRequired = false;

                    // The request is dumped before appCode is assigned, so the logged text never
                    // contains the value produced on the next line; moving this log below the
                    // assignment would change that.
                    logger.info("MPG UPDATEQUERYPAYMENT REQUEST : " + AppUtil.InvokeMethods(transactionInquiryRequest));

                    // appCodeForMPG is passed through getPasswordDecrypted with the fixed date and
                    // empty third argument shown, and the returned text becomes the request's
                    // appCode.
                    transactionInquiryRequest.appCode = AppUtil.getPasswordDecrypted(appCodeForMPG, new DateTime(2001, 1, 1), "");

                    // Blocks on the async call. The null-conditional operators turn a null task or
                    // a null wrapper into a null response, which lands in the else branch below,
                    // while a fault from the service surfaces from .Result as an
                    // AggregateException and goes to the catch.
                    transactionInquiryResponse = PaymentServicePortTypeClient.QueryPaymentTransactionAsync(transactionInquiryRequest)?.Result?.TransactionInquiryResponse;

                    if (transactionInquiryResponse != null)
                    {
                        // result is an enum, so Result2 holds its member name as text, for example
                        // success, which is also the literal the sample branch writes.
                        mcsOnMpgResponseDto.Result2 = transactionInquiryResponse.result.ToString();
                        mcsOnMpgResponseDto.Code2 = transactionInquiryResponse.code;
                        mcsOnMpgResponseDto.Message2 = transactionInquiryResponse.message;
                        mcsOnMpgResponseDto.CardHoldername = transactionInquiryResponse.cardHolderName;
                        mcsOnMpgResponseDto.CardNbr = transactionInquiryResponse.cardNum;
                        // cardType is converted the same way, so CardType holds the enum member
                        // name rather than a code.
                        mcsOnMpgResponseDto.CardType = transactionInquiryResponse.cardType.ToString();
                        mcsOnMpgResponseDto.Txndatetime = StringUtil.ConvertToDateTime(transactionInquiryResponse.txnDateTime);
                        // The service sends the amount as a double and the DTO keeps a decimal;
                        // for example 25.75 becomes 25.75m.
                        mcsOnMpgResponseDto.Amount = (decimal)transactionInquiryResponse.amount;

                        // Authorization details are copied only on a success result; on any other
                        // result those fields keep whatever the DTO held on entry.
                        if (transactionInquiryResponse.result.Equals(WebUserCardPaymentServiceProxy.resultType.success))
                        {
                            mcsOnMpgResponseDto.AuthCd = transactionInquiryResponse.authCode;
                            mcsOnMpgResponseDto.OpertationNametype = transactionInquiryResponse.operationNameType;
                            mcsOnMpgResponseDto.RefNbr = transactionInquiryResponse.referenceNumber;
                            mcsOnMpgResponseDto.TerminalId = transactionInquiryResponse.terminalId;
                            mcsOnMpgResponseDto.EffDt = StringUtil.ConvertToDateTime(transactionInquiryResponse.effectiveDate);
                        }
                        // Logged after mapping, so an exception while mapping, for example from
                        // ConvertToDateTime, means no response line appears in the log for this
                        // call.
                        logger.info("MPG UPDATEQUERYPAYMENT RESPONSE : " + AppUtil.InvokeMethods(transactionInquiryResponse));
                    }
                    else
                    {
                        // A null response is not treated as an error: only this log line marks it,
                        // and the DTO is returned with its fields as they came in.
                        logger.info("MPG UPDATEQUERYPAYMENT RESPONSE IS NULL");
                    }

                }
                else
                {
                    // Sample branch: no client is created and fixed values stand in for a
                    // successful inquiry, including an amount of 10 whatever the DTO's own amount
                    // was.
                    logger.info("DUMMY - MPG UPDATEQUERYPAYMENT RESPONSE GENERATED.");
                    mcsOnMpgResponseDto.Result2 = "success";
                    mcsOnMpgResponseDto.Code2 = "";
                    mcsOnMpgResponseDto.Message2 = "APPROVED";
                    mcsOnMpgResponseDto.CardHoldername = "Test Holder";
                    mcsOnMpgResponseDto.CardNbr = "1234";
                    mcsOnMpgResponseDto.CardType = "VISA";
                    mcsOnMpgResponseDto.Txndatetime = DateTime.Now;
                    mcsOnMpgResponseDto.Amount = 10;

                    // Result2 was set to success just above, so this check is always true and the
                    // success-only fields are always filled in this branch.
                    if (mcsOnMpgResponseDto.Result2.Equals("success"))
                    {
                        mcsOnMpgResponseDto.AuthCd = "123456";
                        mcsOnMpgResponseDto.OpertationNametype = "";
                        mcsOnMpgResponseDto.RefNbr = "123456789";
                        mcsOnMpgResponseDto.TerminalId = "123456789";
                        mcsOnMpgResponseDto.EffDt = DateTime.Now;
                    }
                }
            }
            catch (Exception ex)
            {
                // The log gets the full ex.ToString() with stack trace; the new exception's text
                // carries only ex.Message, but ex stays reachable as InnerException.
                logger.fatal("Exception in WebUserCardPaymentServiceImpl.updateQueryPaymentTransaction():" + ex?.ToString());
                throw new Exception("Exception in WebUserCardPaymentServiceImpl.updateQueryPaymentTransaction():" + ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure alike, but only closes a client that was actually
                // created, which the sample branch never does.
                if (PaymentServicePortTypeClient != null)
                    PaymentServicePortTypeClient.Close();
            }

            logger.debug("Exiting WebUserCardPaymentServiceImpl.updateQueryPaymentTransaction()");
            return mcsOnMpgResponseDto;
        }

        /// <summary>
        /// Asks the SOAP service to refund request.Amount for request.TransactionId and reports
        /// failure through the returned AppErrors. The list is empty when the service returns
        /// success and also when it returns nothing. There is no sample branch, so this always
        /// calls the configured endpoint, and the session user must resolve through MvUserDao
        /// because office and operator numbers come from the mainframe user id.
        /// </summary>
        public AppErrors getRefundForMPGCancellation(McsOnMpgResponseDto request, SessionContext context, string programCode, string appCodeForMPG)
        {
            logger.debug("Entering WebUserCardPaymentServiceImpl.getRefundForMPGCancellation()");

            // At most one error is ever added, the service's message on a non-success result;
            // exceptions are rethrown rather than collected here.
            AppErrors appErrors = new();

            WebUserCardPaymentServiceProxy.RefundRequest refundRequest = null;
            WebUserCardPaymentServiceProxy.PaymentServicePortTypeClient PaymentServicePortTypeClient = null;
            WebUserCardPaymentServiceProxy.RefundResponse refundResponse = null;

            try
            {
                //---set tslconfiguration
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y");
                //---
                MvUserDto mvuserDto = _MvUserDao.getMvUserDto(context.getUserId());
                // mvuserDto and its MainframeUserId are used without null checks; a null at either
                // point throws inside the try and is rethrown wrapped by the catch.
                string mainframeUserId = mvuserDto.MainframeUserId;
                refundRequest = new WebUserCardPaymentServiceProxy.RefundRequest();
                PaymentServicePortTypeClient = getNewClient();

                // The decimal Amount is cast to double for the SOAP field, and amountSpecified
                // must be true or the XML serializer leaves the optional amount element out of the
                // message.
                refundRequest.amount = (double)request.Amount;
                refundRequest.amountSpecified = true;
                // officeNo is the three characters that end one before the last: for mainframe
                // user id ABC12345 (length 8) it is Substring(4, 3) = 234, and operatorNo on the
                // next line is the final character, 5. An empty id sends 0 for both.
                refundRequest.officeNo = mainframeUserId.Length > 0 ? mainframeUserId.Substring(mainframeUserId.Length - 4, 3) : "0";
                refundRequest.operatorNo = mainframeUserId.Length > 0 ? mainframeUserId.Substring(mainframeUserId.Length - 1, 1) : "0";
                refundRequest.transactionId = request.TransactionId;
                refundRequest.programCode = programCode;

                // As in the inquiry, the request is dumped before appCode is set two lines below,
                // so the log never holds that value.
                logger.info("MPG getRefundForMPGCancellation REQUEST : " + AppUtil.InvokeMethods(refundRequest));

                refundRequest.appCode = AppUtil.getPasswordDecrypted(appCodeForMPG, new DateTime(2001, 1, 1), "");

                // Blocks on the call; a null task or wrapper yields a null refundResponse, and the
                // method then returns an empty AppErrors, the same result a successful refund
                // gives.
                refundResponse = PaymentServicePortTypeClient.RefundAsync(refundRequest)?.Result?.RefundResponse;


                if (refundResponse != null)
                {
                    // Any result other than success adds the service's message text as the single
                    // error.
                    if (!refundResponse.result.Equals(WebUserCardPaymentServiceProxy.resultType.success))
                    {
                        appErrors.addAppError(refundResponse.message);
                    }
                    logger.info("MPG getRefundForMPGCancellation RESPONSE : " + AppUtil.InvokeMethods(refundResponse));
                }

            }
            catch (Exception ex)
            {
                // The full exception goes to the log, and the wrapped rethrow keeps the original
                // as InnerException for the caller.
                logger.fatal("Exception in WebUserCardPaymentServiceImpl.getRefundForMPGCancellation():" + ex?.ToString());
                throw new Exception("Exception in WebUserCardPaymentServiceImpl.getRefundForMPGCancellation():" + ex.Message, ex);
            }
            finally
            {
                // Closes the client on every path once it has been created; if the failure came
                // before getNewClient, the reference is still null and nothing is closed.
                if (PaymentServicePortTypeClient != null)
                    PaymentServicePortTypeClient.Close();
            }

            logger.debug("Exiting WebUserCardPaymentServiceImpl.getRefundForMPGCancellation()");
            return appErrors;
        }

        /// <summary>
        /// Queries CPS for the payment session whose id is the DTO's TransactionId, records request
        /// and response in a new UIC master row, and copies status, card, time and amount, plus
        /// authorization fields on SUCCESS, into the DTO it returns. Unlike the other methods, an
        /// exception inside the try is not rethrown: it is logged and Result2 becomes FAILED, so
        /// callers must check Result2. The row insert and the TransactionId parse run before the
        /// try and can still throw to the caller.
        /// </summary>
        public McsOnMpgResponseDto queryCpsPayment(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context, string clientId)
        {
            logger.info("Entering WebUserCardPaymentService.queryCpsPayment()");

            // Create and initialize the UIC master data transfer object.
            UICMasterDto uicMasterDto = new();
            // InterfaceType and Operation label the row; the three CPS methods share the interface
            // type and differ only in the operation name.
            uicMasterDto.InterfaceType = "CPSPayment";
            uicMasterDto.Operation = "QueryPayment";
            // LastUpdTs is set once from the current time and is not refreshed by the later
            // updates in this method.
            uicMasterDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
            uicMasterDto.LastUpdUser = context.UserId;
            uicMasterDto.WorkStation = context.WorkstationId;
            uicMasterDto.OfficeId = context.OfficeId;

            // The row is inserted before anything in the try can fail, so even a call that errors
            // later leaves a record, possibly without request or response XML.
            _UICMasterDao.InsertUICMaster(uicMasterDto);

            string serializedRequestXml = string.Empty;
            string serializedResponseXml = string.Empty;
            string serializedRequest = string.Empty;
            string serializedResponse = string.Empty;
            // Plain concatenation: CpsPaymentServiceUrl must already end with whatever separator
            // the service path needs, for example a base ending in / gives that base followed by
            // query.
            var cpsPaymentServiceUrl = UtilSettings.CpsPaymentServiceUrl + "query";

            // Create request JSON body.
            QueryPaymentRequestDto queryPaymentRequestDto = new()
            {
                PaySessionId = Int32.Parse(mcsOnMpgResponseDto.TransactionId)
            };

            // Create response JSON body.
            QueryPaymentResponseDto queryPaymentResponseDto = null;

            // The request DTO above parses TransactionId with Int32.Parse outside this try, so a
            // non-numeric or out-of-range id throws FormatException or OverflowException straight
            // to the caller instead of producing FAILED.
            try
            {
                // Update master table.
                uicMasterDto.RequestXml = GratisUtil.getSerializedXml(typeof(QueryPaymentRequestDto), queryPaymentRequestDto);
                // Second write to the row: the request is stored as XML, not as the JSON actually
                // sent, before the network call, so the row shows what was asked even if the call
                // fails.
                _UICMasterDao.UpdateUICMaster(uicMasterDto);

                // Set TLS configuration.
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y");

                // Real path unless the deployment environment variable matches
                // BO_ENVIRONMENT_VARIABLE.
                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, Constants.BO_ENVIRONMENT_VARIABLE))
                {
                    // A new HttpClient per call, disposed when the using block ends, so the
                    // default headers set below apply to this single request only.
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        // clientId is sent twice, as Ocp-Apim-Subscription-Key and as Client-Id;
                        // both headers take the same argument.
                        httpClient.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", clientId);
                        httpClient.DefaultRequestHeaders.Add("Client-Id", clientId);

                        // Serialize request to json string.
                        serializedRequest = JsonConvert.SerializeObject(queryPaymentRequestDto);

                        var content = new StringContent(serializedRequest, Encoding.UTF8, "application/json");

                        logger.info("CPS QUERY REQUEST: " + serializedRequest);

                        // Blocks until the POST completes, then reads the whole body as text. A
                        // non-success status does not throw here and is handled after the row
                        // update, while transport failures and timeouts throw into the catch.
                        var response = httpClient.PostAsync(cpsPaymentServiceUrl, content).Result;
                        serializedResponse = response.Content.ReadAsStringAsync().Result;

                        logger.info("CPS QUERY RESPONSE: " + serializedResponse);

                        // Deserialize response to XML string.
                        queryPaymentResponseDto = JsonConvert.DeserializeObject<QueryPaymentResponseDto>(serializedResponse);
                        // Deserialization and XML re-serialization come before the status check,
                        // so error bodies that parse are recorded too. An empty body deserializes
                        // to null and stores an empty ResponseXml, and a body that is not valid
                        // JSON throws into the catch.
                        serializedResponseXml = queryPaymentResponseDto != null ? GratisUtil.getSerializedXml(typeof(QueryPaymentResponseDto), queryPaymentResponseDto) : string.Empty;

                        uicMasterDto.ResponseXml = serializedResponseXml;
                        // Third write to the row, now carrying the response; if anything above
                        // threw, this write does not happen and the row keeps only the request
                        // XML.
                        _UICMasterDao.UpdateUICMaster(uicMasterDto);

                        if (response.IsSuccessStatusCode)
                        {
                            // QueryDto takes precedence: if a body carries both QueryDto and
                            // ErrorMessages, only QueryDto is read.
                            if (queryPaymentResponseDto != null && queryPaymentResponseDto.QueryDto != null)
                            {
                                mcsOnMpgResponseDto.Result2 = queryPaymentResponseDto.QueryDto.Status;
                                mcsOnMpgResponseDto.CardHoldername = queryPaymentResponseDto.QueryDto.NameOnCard;
                                mcsOnMpgResponseDto.CardNbr = queryPaymentResponseDto.QueryDto.MaskedCard;
                                mcsOnMpgResponseDto.CardType = queryPaymentResponseDto.QueryDto.CcType;
                                // GwyAuthTime arrives as a string and is parsed by
                                // ConvertToDateTime; the sample branch writes it in yyyy-MM-dd
                                // HH:mm:ss form.
                                mcsOnMpgResponseDto.Txndatetime = StringUtil.ConvertToDateTime(queryPaymentResponseDto.QueryDto.GwyAuthTime);
                                // The service's amount is cast to decimal; a QueryDto Amount of
                                // 100 gives the DTO 100m.
                                mcsOnMpgResponseDto.Amount = (decimal)queryPaymentResponseDto.QueryDto.Amount;

                                // Authorization fields are copied only when Status matches SUCCESS
                                // through equalsIgnoreCaseOr; otherwise they keep their incoming
                                // values.
                                if (StringUtil.equalsIgnoreCaseOr(queryPaymentResponseDto.QueryDto.Status, "SUCCESS"))
                                {
                                    mcsOnMpgResponseDto.AuthCd = queryPaymentResponseDto.QueryDto.GwyAuthCode;
                                    // TerminalId is the first nine characters of ProductId; for
                                    // the sample ProductId below that is 376297533, the value the
                                    // sample branch also writes. A ProductId shorter than nine
                                    // characters makes Substring throw, and the catch then sets
                                    // Result2 to FAILED.
                                    mcsOnMpgResponseDto.TerminalId = queryPaymentResponseDto.QueryDto.ProductId.Substring(0, 9);
                                    mcsOnMpgResponseDto.EffDt = StringUtil.ConvertToDateTime(queryPaymentResponseDto.QueryDto.EffectiveDate);
                                }
                            }
                            else if (queryPaymentResponseDto != null && queryPaymentResponseDto.ErrorMessages != null)
                            {
                                // For an error body, Result2, Message2 and Code2 come from
                                // ErrorMessages, while card, time and amount fields are left as
                                // they were.
                                mcsOnMpgResponseDto.Result2 = queryPaymentResponseDto.ErrorMessages.Status;
                                mcsOnMpgResponseDto.Message2 = queryPaymentResponseDto.ErrorMessages.ErrorString;
                                mcsOnMpgResponseDto.Code2 = queryPaymentResponseDto.ErrorMessages.ErrorCode;
                            }
                            else
                            {
                                // Neither part is present: nothing in the DTO changes, so Result2
                                // keeps its incoming value.
                                logger.info("CPS QUERY RESPONSE IS NULL.");
                            }
                        }
                        else
                        {
                            // An HTTP failure sets Result2 to FAILED; the status text built below
                            // goes only to the log, not into Message2 or Code2.
                            mcsOnMpgResponseDto.Result2 = "FAILED";
                            var statusCode = $"CPS query returned {(int)response.StatusCode} {response.ReasonPhrase}: {serializedResponse}";
                            logger.info("CPS QUERY RESPONSE IS NOT SUCCESSFUL: " + statusCode);
                        }
                    }
                }
                else
                {
                    // Sample branch: a canned response is stored in the row as if it had come
                    // back, and the DTO receives matching fixed values; TransactionId must still
                    // parse as an int.
                    logger.info("DUMMY - CPS QUERY RESPONSE GENERATED.");
                    QueryPaymentResponseDto response = new()
                    {
                        QueryDto = new QueryDto()
                        {
                            PaySessionId = Int32.Parse(mcsOnMpgResponseDto.TransactionId),
                            Status = "SUCCESS",
                            NameOnCard = "TESTHOLDER",
                            MaskedCard = "************6789",
                            CcType = "VI",
                            GwyAuthTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            Amount = 100,
                            GwyAuthCode = "12345",
                            GwyTxnNumber = "10011709",
                            Tid = "3115140",
                            EffectiveDate = DateTime.Now.ToString("yyyy-MM-dd"),
                            SessionState = "AU",
                            Type = "AU",
                            PayTxnId = 1261554,
                            LastUpdated = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ProductId = "376297533123455789O873843644524"
                        }
                    };

                    serializedResponseXml = GratisUtil.getSerializedXml(typeof(QueryPaymentResponseDto), response);
                    uicMasterDto.ResponseXml = serializedResponseXml;
                    _UICMasterDao.UpdateUICMaster(uicMasterDto);

                    // These literals repeat the canned QueryDto, with Amount 100 and TerminalId
                    // equal to its first nine ProductId characters, so the DTO agrees with the
                    // stored XML; Message2 and Code2 are not set here.
                    mcsOnMpgResponseDto.Result2 = "SUCCESS";
                    mcsOnMpgResponseDto.CardHoldername = "TESTHOLDER";
                    mcsOnMpgResponseDto.CardNbr = "************6789";
                    mcsOnMpgResponseDto.CardType = "VI";
                    mcsOnMpgResponseDto.Txndatetime = DateTime.Now;
                    mcsOnMpgResponseDto.Amount = 100;
                    mcsOnMpgResponseDto.AuthCd = "12345";
                    mcsOnMpgResponseDto.TerminalId = "376297533";
                    mcsOnMpgResponseDto.EffDt = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WebUserCardPaymentService.queryCpsPayment():" + ex?.ToString());
                // The exception is swallowed: the method returns normally with Result2 set to
                // FAILED, and the row keeps whatever was last written to it.
                mcsOnMpgResponseDto.Result2 = "FAILED";
            }

            logger.info("Exiting WebUserCardPaymentService.queryCpsPayment()");
            return mcsOnMpgResponseDto;
        }

        /// <summary>
        /// Asks CPS to credit the DTO's Amount back to the payment session named by its
        /// TransactionId, recording request and response in a new UIC master row in the same order
        /// as queryCpsPayment. Failures CPS reports, including a non-success HTTP status, become
        /// entries in the returned AppErrors, and exceptions in the try are logged and rethrown
        /// wrapped. An empty AppErrors results from a SUCCESS status, from a body with neither
        /// RefundDto nor ErrorMessages, and from the sample branch.
        /// </summary>
        public AppErrors creditCpsPayment(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context, string clientId)
        {
            logger.info("Entering WebUserCardPaymentService.creditCpsPayment()");

            AppErrors appErrors = new();

            // Create and initialize the UIC master data transfer object.
            UICMasterDto uicMasterDto = new();
            uicMasterDto.InterfaceType = "CPSPayment";
            uicMasterDto.Operation = "CreditPayment";
            uicMasterDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
            uicMasterDto.LastUpdUser = context.UserId;
            uicMasterDto.WorkStation = context.WorkstationId;
            uicMasterDto.OfficeId = context.OfficeId;

            _UICMasterDao.InsertUICMaster(uicMasterDto);

            string serializedRequestXml = string.Empty;
            string serializedResponseXml = string.Empty;
            string serializedRequest = string.Empty;
            string serializedResponse = string.Empty;
            // Same base URL as the query, suffixed with credit; the request below sends the DTO's
            // Amount as CreditAmount together with AtOnce set to Y.
            var cpsPaymentServiceUrl = UtilSettings.CpsPaymentServiceUrl + "credit";

            // Create request JSON body.
            CreditPaymentRequestDto creditPaymentRequestDto = new()
            {
                PaySessionId = Int32.Parse(mcsOnMpgResponseDto.TransactionId),
                CreditAmount = mcsOnMpgResponseDto.Amount,
                AtOnce = "Y"
            };

            // Create response JSON body.
            CreditPaymentResponseDto creditPaymentResponseDto = null;

            // The request DTO above parses TransactionId outside this try, so a bad id throws
            // unwrapped to the caller, while failures inside the try are rethrown wrapped.
            try
            {
                // Update master table.
                uicMasterDto.RequestXml = GratisUtil.getSerializedXml(typeof(CreditPaymentRequestDto), creditPaymentRequestDto);
                // The request XML is stored before the call is made, so a failed call still leaves
                // the request on record.
                _UICMasterDao.UpdateUICMaster(uicMasterDto);

                // Set TLS configuration.
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y");

                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, Constants.BO_ENVIRONMENT_VARIABLE))
                {
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        httpClient.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", clientId);
                        httpClient.DefaultRequestHeaders.Add("Client-Id", clientId);

                        // Serialize request to json string.
                        serializedRequest = JsonConvert.SerializeObject(creditPaymentRequestDto);

                        var content = new StringContent(serializedRequest, Encoding.UTF8, "application/json");

                        logger.info("CPS CREDIT REQUEST: " + serializedRequest);

                        // Blocks on the POST and the body read; a non-success status is handled
                        // below rather than thrown, and transport errors go to the catch.
                        var response = httpClient.PostAsync(cpsPaymentServiceUrl, content).Result;
                        serializedResponse = response.Content.ReadAsStringAsync().Result;

                        logger.info("CPS CREDIT RESPONSE: " + serializedResponse);

                        // Deserialize response to XML string.
                        creditPaymentResponseDto = JsonConvert.DeserializeObject<CreditPaymentResponseDto>(serializedResponse);
                        // As in the query, the response is recorded before the status is checked,
                        // and an empty body leaves ResponseXml empty.
                        serializedResponseXml = creditPaymentResponseDto != null ? GratisUtil.getSerializedXml(typeof(CreditPaymentResponseDto), creditPaymentResponseDto) : string.Empty;

                        uicMasterDto.ResponseXml = serializedResponseXml;
                        _UICMasterDao.UpdateUICMaster(uicMasterDto);

                        if (response.IsSuccessStatusCode)
                        {
                            // RefundDto takes precedence over ErrorMessages when both are present.
                            if (creditPaymentResponseDto != null && creditPaymentResponseDto.RefundDto != null)
                            {
                                if (!StringUtil.equalsIgnoreCaseOr(creditPaymentResponseDto.RefundDto.Status, "SUCCESS"))
                                {
                                    // The error text joins ErrorString, Status and ErrorCode with
                                    // no separator before the labels: ErrorString Declined, Status
                                    // FAILED and ErrorCode 05 give DeclinedStatus: FAILEDError
                                    // code: 05. Without an ErrorString a fixed message is used and
                                    // the status and code are dropped.
                                    string strError = !string.IsNullOrEmpty(creditPaymentResponseDto.RefundDto.ErrorString)
                                                          ? creditPaymentResponseDto.RefundDto.ErrorString + "Status: " + creditPaymentResponseDto.RefundDto.Status + "Error code: " + creditPaymentResponseDto.RefundDto.ErrorCode
                                                          : "Credit payment failed.";
                                    appErrors.addAppError(strError);

                                    logger.info("CPS CREDIT PAYMENT FAILED: " + strError);
                                }
                                else
                                {
                                    logger.info("CPS CREDIT PAYMENT SUCCESSFUL.");
                                }
                            }
                            else if (creditPaymentResponseDto != null && creditPaymentResponseDto.ErrorMessages != null)
                            {
                                // Only ErrorString is reported from ErrorMessages; an empty one
                                // falls back to a fixed message, and status and code are not
                                // included.
                                string strErrorMessages = !string.IsNullOrEmpty(creditPaymentResponseDto.ErrorMessages.ErrorString)
                                                              ? creditPaymentResponseDto.ErrorMessages.ErrorString
                                                              : "Credit payment error.";

                                appErrors.addAppError(strErrorMessages);

                                logger.info("CPS CREDIT ERROR: " + strErrorMessages);
                            }
                            else
                            {
                                // Neither part is present: no error is added, so the caller
                                // receives the same empty AppErrors as for a success.
                                logger.info("CPS QUERY RESPONSE IS NULL.");
                            }
                        }
                        else
                        {
                            // A non-success HTTP status adds one error built from the numeric
                            // code, reason phrase and raw body, for example CPS credit returned
                            // 400 Bad Request followed by the body text.
                            var statusCode = $"CPS credit returned {(int)response.StatusCode} {response.ReasonPhrase}: {serializedResponse}";
                            appErrors.addAppError(statusCode);
                            logger.info(statusCode);
                        }
                    }
                }
                else
                {
                    logger.info("DUMMY - CPS CREDIT RESPONSE GENERATED.");
                    // Sample branch: a canned successful refund whose Amount mirrors the DTO's is
                    // stored in the row, and no errors are added.
                    CreditPaymentResponseDto response = new()
                    {
                        RefundDto = new RefundDto()
                        {
                            Status = "SUCCESS",
                            PaySessionId = Int32.Parse(mcsOnMpgResponseDto.TransactionId),
                            Amount = (decimal)mcsOnMpgResponseDto.Amount,
                            LastUpdated = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            Batch = "",
                            PayTxnId = 3115140,
                            GwyTxnNumber = "10011709",
                            Tid = "",
                            NameOnCard = "TESTHOLDER",
                            GwyAuthTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            ErrorCode = null,
                            ErrorString = null,
                            SessionState = "SE",
                            MerchantOrderNumber = "VBS123446766897874567985DE"
                        }
                    };

                    serializedResponseXml = GratisUtil.getSerializedXml(typeof(CreditPaymentResponseDto), response);
                    uicMasterDto.ResponseXml = serializedResponseXml;
                    _UICMasterDao.UpdateUICMaster(uicMasterDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WebUserCardPaymentService.creditCpsPayment():" + ex?.ToString());
                // The wrapped exception keeps the original as InnerException; any errors collected
                // before the failure are lost because AppErrors is not returned.
                throw new Exception("Exception in WebUserCardPaymentService.creditCpsPayment():" + ex.Message, ex);
            }

            logger.info("Exiting WebUserCardPaymentService.creditCpsPayment()");
            return appErrors;
        }
        /// <summary>
        /// Asks CPS to void the payment session named by the DTO's TransactionId and records
        /// request and response in a new UIC master row. It returns nothing: a non-SUCCESS status,
        /// an error body or a non-success HTTP status is only logged, so failure shows up only in
        /// the stored row or the log. Exceptions in the try are logged and rethrown wrapped, while
        /// the insert and the TransactionId parse run before the try and throw unwrapped.
        /// </summary>
        public void voidCpsPayment(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context, string clientId)
        {
            logger.info("Entering WebUserCardPaymentService.voidCpsPayment()");

            // Create and initialize the UIC master data transfer object.
            UICMasterDto uicMasterDto = new();
            uicMasterDto.InterfaceType = "CPSPayment";
            uicMasterDto.Operation = "VoidPayment";
            uicMasterDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
            uicMasterDto.LastUpdUser = context.UserId;
            uicMasterDto.WorkStation = context.WorkstationId;
            uicMasterDto.OfficeId = context.OfficeId;

            _UICMasterDao.InsertUICMaster(uicMasterDto);

            string serializedRequestXml = string.Empty;
            string serializedResponseXml = string.Empty;
            string serializedRequest = string.Empty;
            string serializedResponse = string.Empty;
            // Suffixed with void; the request below carries only the session id and AtOnce set to
            // Y, with no amount.
            var cpsPaymentServiceUrl = UtilSettings.CpsPaymentServiceUrl + "void";

            // Create request JSON body.
            VoidPaymentRequestDto voidPaymentRequestDto = new()
            {
                PaySessionId = Int32.Parse(mcsOnMpgResponseDto.TransactionId),
                AtOnce = "Y"
            };

            // Create response JSON body.
            VoidPaymentResponseDto voidPaymentResponseDto = null;

            try
            {
                // Update master table.
                uicMasterDto.RequestXml = GratisUtil.getSerializedXml(typeof(VoidPaymentRequestDto), voidPaymentRequestDto);
                // The request XML is written before the call, as in the other CPS methods.
                _UICMasterDao.UpdateUICMaster(uicMasterDto);

                // Set TLS configuration.
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == "Y");

                // Real path unless the deployment environment variable matches
                // BO_ENVIRONMENT_VARIABLE.
                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.DeploymentEnvironmentVariable, Constants.BO_ENVIRONMENT_VARIABLE))
                {
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                        httpClient.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", clientId);
                        httpClient.DefaultRequestHeaders.Add("Client-Id", clientId);
                        
                        // Serialize request to json string.
                        serializedRequest = JsonConvert.SerializeObject(voidPaymentRequestDto);

                        var content = new StringContent(serializedRequest, Encoding.UTF8, "application/json");

                        logger.info("CPS VOID REQUEST: " + serializedRequest);

                        // Blocks on the POST and the body read; status codes are examined later,
                        // and transport errors go to the catch.
                        var response = httpClient.PostAsync(cpsPaymentServiceUrl, content).Result;
                        serializedResponse = response.Content.ReadAsStringAsync().Result;

                        logger.info("CPS VOID RESPONSE: " + serializedResponse);

                        // Deserialize response to XML string.
                        voidPaymentResponseDto = JsonConvert.DeserializeObject<VoidPaymentResponseDto>(serializedResponse);
                        // Recorded before the status check; an empty body leaves ResponseXml
                        // empty.
                        serializedResponseXml = voidPaymentResponseDto != null ? GratisUtil.getSerializedXml(typeof(VoidPaymentResponseDto), voidPaymentResponseDto) : string.Empty;

                        uicMasterDto.ResponseXml = serializedResponseXml;
                        _UICMasterDao.UpdateUICMaster(uicMasterDto);

                        if (response.IsSuccessStatusCode)
                        {
                            // VoidPaymentDTO takes precedence over ErrorMessages when both are
                            // present.
                            if (voidPaymentResponseDto != null && voidPaymentResponseDto.VoidPaymentDTO != null)
                            {
                                if (!StringUtil.equalsIgnoreCaseOr(voidPaymentResponseDto.VoidPaymentDTO.Status, "SUCCESS"))
                                {
                                    // Built in the same format as the credit error text, but used
                                    // only for the log line below; it is never returned or stored.
                                    string strError = !string.IsNullOrEmpty(voidPaymentResponseDto.VoidPaymentDTO.ErrorString)
                                                          ? voidPaymentResponseDto.VoidPaymentDTO.ErrorString + "Status: " + voidPaymentResponseDto.VoidPaymentDTO.Status + "Error code: " + voidPaymentResponseDto.VoidPaymentDTO.ErrorCode
                                                          : "Void payment failed.";

                                    logger.info("CPS VOID PAYMENT FAILED: " + strError);
                                }
                                else
                                {
                                    logger.info("CPS VOID PAYMENT SUCCESSFUL.");
                                }
                            }
                            else if (voidPaymentResponseDto != null && voidPaymentResponseDto.ErrorMessages != null)
                            {
                                // Only logged; the caller is not told about an error body.
                                string strErrorMessages = !string.IsNullOrEmpty(voidPaymentResponseDto.ErrorMessages.ErrorString)
                                                              ? voidPaymentResponseDto.ErrorMessages.ErrorString
                                                              : "Void payment error.";

                                logger.info("CPS VOID ERROR: " + strErrorMessages);
                            }
                            else
                            {
                                // Neither part is present: only this log line records it.
                                logger.info("CPS VOID RESPONSE IS NULL.");
                            }
                        }
                        else
                        {
                            // Unlike credit, a non-success HTTP status is only logged here and
                            // does not reach the caller.
                            var statusCode = $"CPS void returned {(int)response.StatusCode} {response.ReasonPhrase}: {serializedResponse}";
                            logger.info(statusCode);
                        }
                    }
                }
                else
                {
                    logger.info("DUMMY - CPS VOID RESPONSE GENERATED.");
                    // Sample branch: a canned successful void is stored in the row without any
                    // network call; TransactionId must still parse as an int.
                    VoidPaymentResponseDto response = new()
                    {
                        VoidPaymentDTO = new VoidPaymentDTO()
                        {
                            Status = "SUCCESS",
                            PaySessionId = Int32.Parse(mcsOnMpgResponseDto.TransactionId),
                            SessionState = "PD",
                            GwyTxnNumber = "10011719",
                            Type = "AU",
                            Tid = "",
                            NameOnCard = "SAMPLE",
                            GwyAuthTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            EffectiveDate = DateTime.Now.ToString("yyyyMMdd"),
                            ErrorCode = null,
                            ErrorString = null,
                            LastError = null,
                            GwyAuthCode = "152808",
                            Seq = "",
                            LastUpdated = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            Amount = 20,
                            SettleState = null,
                            Batch = null,
                            PayTxnId = 1261823,
                            MerchantOrderNumber = "VBS123446766897874567985DE"
                        }
                    };

                    serializedResponseXml = GratisUtil.getSerializedXml(typeof(VoidPaymentResponseDto), response);
                    uicMasterDto.ResponseXml = serializedResponseXml;
                    _UICMasterDao.UpdateUICMaster(uicMasterDto);

                    // Logged as successful because the sample branch never fails; the row holds
                    // the canned response.
                    logger.info("CPS VOID PAYMENT SUCCESSFUL.");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WebUserCardPaymentService.voidCpsPayment():" + ex?.ToString());
                // Wrapped rethrow with the original as InnerException, the only way this method
                // reports a failure to its caller.
                throw new Exception("Exception in WebUserCardPaymentService.voidCpsPayment():" + ex.Message, ex);
            }

            logger.info("Exiting WebUserCardPaymentService.voidCpsPayment()");
        }
    }
}
