using System;
using System.IO;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.Impl.CommandService;
using EntServiceLayer.Standard.Service.Impl.QueryService;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.Impl.QueryService;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.Impl.CommandService;
using GenServiceLayer.Standard.Service.Impl.QueryService;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

// Runs one online batch job of the Enterprise services, as the user BATCHPROC, with the Enterprise
// app's settings (appsettings.json, then environment variables such as ConnectionStrings__Enterprise):
//   dotnet run --project 004_EntServiceLayerStandard/runner -- PermitCviewBaseline [operation code, default PB]
//   dotnet run --project 004_EntServiceLayerStandard/runner -- EmailBlast "subject" "body" [ENT,IRP,IFTA (default all)]
//   dotnet run --project 004_EntServiceLayerStandard/runner -- ResubmitPaidTransactions
// Exit code 0 when the job succeeded, 1 when it failed, 2 (with the usage line) for an unknown job, operation code or missing argument.
Constants.Configuration = new ConfigurationBuilder()
    .AddJsonFile(Path.Combine(AppContext.BaseDirectory, "appsettings.json"))
    .AddEnvironmentVariables()
    .Build();
Log.Logger = new LoggerConfiguration().WriteTo.Console().CreateLogger();

ServiceCollection services = new ServiceCollection();
foreach (Type dao in typeof(DaoBase).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(DaoBase)) && t.Name.EndsWith("Dao")))
    services.AddTransient(dao);
services.AddSingleton<IUtilSettings, UtilSettingsInstance>();
services.AddTransient<IPermitBaselineCommandService, PermitBaselineCommandService>();
services.AddTransient<IEntOnlineBatchProcesssCommandService, EntOnlineBatchProcesssCommandService>();
// The payment posting of ResubmitPaidTransactions, with its services as the Enterprise app registers them.
BasicDao.ConnectionFactory = () => new Npgsql.NpgsqlConnection(Constants.Configuration["ConnectionStrings:Enterprise"]);
foreach (Type dao in new[] { typeof(MvCdReconDao), typeof(MvCashDrDao), typeof(ProgramAreaDao), typeof(CartDao), typeof(TransLog), typeof(ActivityLog) })
    services.AddTransient(dao);
services.AddTransient<ICartCommandService, CartCommandService>();
services.AddTransient<ICartQueryService, CartQueryService>();
services.AddTransient<ICorrespondenceQueryService, CorrespondenceQueryService>();
services.AddTransient<IEntInvoiceQueryService, EntInvoiceQueryService>();
services.AddTransient<IMvUserQueryService, MvUserQueryService>();
services.AddTransient<ITransLogCommandService, TransLogCommandService>();
services.AddTransient<ITransLogQueryService, TransLogQueryService>();
services.AddTransient<IEntClientQueryService, EntClientQueryService>();
services.AddTransient<IUICConnectorQueryService, UICConnectorQueryService>();
services.AddTransient<IIRPCancelPaymentQueryService, IRPCancelPaymentQueryService>();
services.AddTransient<IIRPPostPaymentQueryService, IRPPostPaymentQueryService>();
services.AddTransient<IIRPQueryService, IRPQueryService>();
services.AddTransient<IOOQueryService, OOQueryService>();
services.AddTransient<IPaymentQueryService, PaymentQueryService>();
services.AddTransient<IUserActivityLogCommandService, UserActivityLogCommandService>();
services.AddTransient<IPaymentCommandService, PaymentCommandService>();
ServiceProvider provider = services.BuildServiceProvider();
IEntOnlineBatchProcesssCommandService batch = provider.GetRequiredService<IEntOnlineBatchProcesssCommandService>();

SessionContext context = new SessionContext { UserId = "BATCHPROC", UserType = "I", IsInternal = true, WorkstationId = Environment.MachineName };
string job = args.Length > 0 ? args[0] : "";
string operationCode = args.Length > 1 ? args[1] : "PB";
BatchResponse response;
switch (job)
{
    case "PermitCviewBaseline" when Constants.PermitwOperationCodeDic.ContainsKey(operationCode):
        response = batch.executePermitCviewBaseline(context, operationCode, true);
        // The job counts its permits in its batch rows, not in the response: those rows are its line.
        Console.WriteLine("SuccessFlag: " + response.SuccessFlag + Environment.NewLine + provider.GetRequiredService<OnlineBatchProcessDao>().getLastRunActivities(Constants.EntBatchProcessCode.PERMIT_CVIEW_BASELINE));
        Log.CloseAndFlush();
        return response.SuccessFlag ? 0 : 1;
    case "EmailBlast" when args.Length > 2:
        string programs = args.Length > 3 ? args[3].ToUpper() : "ENT,IRP,IFTA";
        response = batch.executeEmailBlast(context, args[1], args[2], programs.Contains("ENT"), programs.Contains("IRP"), programs.Contains("IFTA"));
        break;
    case "ResubmitPaidTransactions":
        response = batch.resubmitPaidTransactionBatchProcess(context);
        break;
    default:
        Console.Error.WriteLine("Jobs: PermitCviewBaseline [operation code] | EmailBlast \"subject\" \"body\" [ENT,IRP,IFTA] | ResubmitPaidTransactions");
        return 2;
}
Console.WriteLine(response.toString());
Log.CloseAndFlush();
return response.SuccessFlag ? 0 : 1;
