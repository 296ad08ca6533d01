using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.UserInfo;
using Talsaria.Helpdesk.Agente.Application.SoftwareInfo.Inventory;
using Talsaria.Helpdesk.Agente.Application.SoftwareInfo.UserInfo;

namespace Talsaria.Helpdesk.Agente.CrossCutting.UserInfo
{
    [ExcludeFromCodeCoverage]
    public static class UserInfoExtensions
    {
        /// <summary>
        /// All are transient, so every resolve gets a fresh instance and none of these services
        /// holds state between uses.
        /// </summary>
        public static IServiceCollection AddSoftwareInfo(this IServiceCollection services)
        {
            services.AddTransient<IInventoryCreator, InventoryCreator>();
            services.AddTransient<IInventoryDatabaseUpdater, InventoryDatabaseUpdater>();
            services.AddTransient<IInventoryServerUpdater, InventoryServerUpdater>();
            services.AddTransient<IInventoryUpdater, InventoryUpdater>();
            services.AddTransient<IRequestExistingInventory, RequestExistingInventory>();
            services.AddTransient<IUpdateUserInfo, UpdateUserInfo>();
            services.AddTransient<IUpdatePersonalizationInfo, UpdatePersonalizationInfo>();
            services.AddTransient<IUpdateMonitoringConfigurationInfo, UpdateMonitoringConfigurationInfo>();

            return services;
        }
    }
}
