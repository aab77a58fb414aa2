// Stand-in for the cloud gateway. Usage: dotnet run --project stubs/Gateway -- --urls URL DATAFILE
Gateway.GatewayApp.Create(args).Run();
