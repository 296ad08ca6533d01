// Stands in for the package EFCore.CheckConstraints (not served here): adds the enum check
// constraint convention to the conventions EF Core builds the model with.
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.EntityFrameworkCore.Metadata.Conventions.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;

namespace Microsoft.EntityFrameworkCore;

public class EnumCheckConstraintConventionSetPlugin : IConventionSetPlugin
{
    private readonly ISqlGenerationHelper _sqlGenerationHelper;

    public EnumCheckConstraintConventionSetPlugin(ISqlGenerationHelper sqlGenerationHelper)
    {
        _sqlGenerationHelper = sqlGenerationHelper;
    }

    public ConventionSet ModifyConventions(ConventionSet conventionSet)
    {
        conventionSet.ModelFinalizingConventions.Add(new EnumCheckConstraintConvention(_sqlGenerationHelper));
        return conventionSet;
    }
}
