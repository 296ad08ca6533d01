namespace Talsaria.Helpdesk.Agente.Tests.MetroAppListener;

/// <summary>
/// Tests that swap the console's writers run alone, so no other test writes into them.
/// </summary>
[CollectionDefinition(nameof(ConsoleCollection), DisableParallelization = true)]
public class ConsoleCollection
{
}
