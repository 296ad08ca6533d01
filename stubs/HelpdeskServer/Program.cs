// Stand-in of the helpdesk server that commands the agents: a plain ASP.NET Core app on 127.0.0.1
// answering the routes the agent's API clients call, from seed.json and from what it was sent.
// Start: dotnet run --project stubs/HelpdeskServer -- --port 5080   (or --urls http://127.0.0.1:5080)

await HelpdeskServer.HelpdeskServerApp.Create(args).RunAsync();
