using System.IO;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.Impl.CommandService;
using EntServiceLayer.Standard.Service.Impl.QueryService;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenOutbound.Standard.UICService.Service.Query;
using GenServiceLayer.Standard.Service.Command;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;
using Serilog;
using Utility.Core.Interface;
using Utility.Core.Util;
using Utility.Standard.Util;

// The Enterprise web app: started with
//   dotnet run --project 003_EntMvcCoreControllers -- --urls http://127.0.0.1:5080
var builder = WebApplication.CreateBuilder(args);

// AppLogger writes through Serilog's static logger, so the host sets it up.
Log.Logger = new LoggerConfiguration()
    .ReadFrom.Configuration(builder.Configuration)
    .CreateLogger();
builder.Host.UseSerilog();
Constants.Configuration = builder.Configuration;

builder.Services.AddControllersWithViews();
builder.Services.AddDistributedMemoryCache();
builder.Services.AddSession();
builder.Services.AddHttpContextAccessor();
builder.Services.AddSingleton<IActionContextAccessor, ActionContextAccessor>();
// The controllers take HtmlHelper<T> of their view models.
builder.Services.AddTransient(typeof(HtmlHelper<>));
builder.Services.AddSingleton<ServiceUtil>();
builder.Services.AddSingleton<ICoreUtil, CoreUtil>();

// Issue 16: carrier self-registration (public) and its approval.
builder.Services.AddSingleton<IUtilSettings, ConfiguredUtilSettings>();
builder.Services.AddSingleton<IMcsSessionActivityCommandService, McsSessionActivityCommandService>();
builder.Services.AddSingleton<IEntClientQueryService, EntClientQueryService>();
builder.Services.AddSingleton<IMvSelfRegQuestionQueryService, MvSelfRegQuestionQueryService>();
builder.Services.AddSingleton<IMcsSelfRegSrvcProvideQueryService, McsSelfRegSrvcProvideQueryService>();
builder.Services.AddSingleton<IMcsSelfRegAddrQueryService, McsSelfRegAddrQueryService>();
builder.Services.AddSingleton<IMcsSelfRegDocQueryService, McsSelfRegDocQueryService>();
builder.Services.AddSingleton<IMcsSelfRegistrationQueryService, McsSelfRegistrationQueryService>();
builder.Services.AddSingleton<IMcsSelfRegistrationCommandService, McsSelfRegistrationCommandService>();
builder.Services.AddSingleton<ICommentCommandService, CommentCommandService>();
builder.Services.AddSingleton<ICommentQueryService, CommentQueryService>();
builder.Services.AddSingleton<ICdJurQueryService, CdJurQueryService>();
builder.Services.AddSingleton<ICodeTableQueryService, CodeTableQueryService>();
builder.Services.AddSingleton<IMvUserQueryService, MvUserQueryService>();
builder.Services.AddSingleton<IIRPQueryService, IRPQueryService>();
builder.Services.AddSingleton<IOOQueryService, OOQueryService>();
builder.Services.AddSingleton<IUICConnectorQueryService, UICConnectorQueryService>();

var app = builder.Build();

app.UseStaticFiles();
// Debian's JavaScript libraries (jQuery from libjs-jquery) under /javascript, as Debian's web servers serve them.
string javaScriptLibraries = builder.Configuration["JavaScriptLibraries"];
if (Directory.Exists(javaScriptLibraries))
    app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(javaScriptLibraries), RequestPath = "/javascript" });
app.UseRouting();
app.UseSession();
// Every page is /{controller}/ProcessRequest/{displayPage}; "/" is the sign-in page.
app.MapControllerRoute("default", "{controller=Login}/{action=ProcessRequest}/{displayPage?}");

app.Run();

public partial class Program { }
