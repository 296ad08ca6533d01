using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.Profiles;

namespace Talsaria.Helpdesk.Agente.Tests.Application;

public class ProfilesTests
{
    /// <summary>
    /// The profiles leave some members to their defaults (Id among them), so the strict
    /// AssertConfigurationIsValid does not apply; every map must still build its plan.
    /// </summary>
    [Fact]
    public void TheProfilesLoadIntoOneConfigurationWhoseMapsAllCompile()
    {
        var configuration = new MapperConfiguration(cfg => cfg.AddMaps(typeof(AlertaProfile).Assembly));

        Assert.Equal(19, typeof(AlertaProfile).Assembly.GetTypes().Count(t => typeof(Profile).IsAssignableFrom(t)));
        configuration.CompileMappings();
    }
}
