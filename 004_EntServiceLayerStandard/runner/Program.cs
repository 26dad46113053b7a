using System;
using System.Collections;
using System.IO;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.Impl.CommandService;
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
// Exit code 0 when the job succeeded, 1 when it failed, 2 for an unknown job.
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
IEntOnlineBatchProcesssCommandService batch = services.BuildServiceProvider().GetRequiredService<IEntOnlineBatchProcesssCommandService>();

SessionContext context = new SessionContext { UserId = "BATCHPROC", UserType = "I", IsInternal = true, WorkstationId = Environment.MachineName };
string job = args.Length > 0 ? args[0] : "";
BatchResponse response;
switch (job)
{
    case "PermitCviewBaseline":
        response = batch.executePermitCviewBaseline(context, args.Length > 1 ? args[1] : "PB", true);
        break;
    case "EmailBlast":
        string programs = args.Length > 3 ? args[3].ToUpper() : "ENT,IRP,IFTA";
        response = batch.executeEmailBlast(context, args[1], args[2], programs.Contains("ENT"), programs.Contains("IRP"), programs.Contains("IFTA"));
        break;
    case "ResubmitPaidTransactions":
        batch.executeResubmitPaidTransactionBatchProcessAsync(new object[] { new ArrayList { context } });
        response = new BatchResponse { SuccessFlag = true };
        break;
    default:
        Console.Error.WriteLine("Jobs: PermitCviewBaseline [operation code] | EmailBlast \"subject\" \"body\" [ENT,IRP,IFTA] | ResubmitPaidTransactions");
        return 2;
}
Console.WriteLine(response.toString());
Log.CloseAndFlush();
return response.SuccessFlag ? 0 : 1;
