// Stand-in for the Gems Enterprise gProduction server, which can't be had: a small replacement that
// keeps its data in memory and answers the routes the request DTOs declare (see GemsRoutes.cs).
// Start: dotnet GemsServer.dll --urls http://127.0.0.1:PORT --S3:Endpoint=http://127.0.0.1:S3PORT
// (the S3 store, e.g. moto_server, where the client keeps production files; S3:AccessKey,
// S3:SecretKey and S3:BucketPrefix are optional; so are Customer:Number and Customer:Name, which the
// client keys its upload packages with). Each area registers its routes in its own file.
using Gems.Server;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
builder.Services.AddSignalR();
var app = builder.Build();

ProductionObjects.Register(app.Configuration);
ObjectTrees.Register();
Registries.Register();
UserTasks.Register();
ServerLogs.Register(app);
UploadQueues.Register(app.Configuration);
Translations.Register();
CustomObjects.Register();
WebApps.Register();
Pairing.Register(app.Configuration);
GemsRoutes.Map(app);
Hubs.Map(app);

app.Run();
