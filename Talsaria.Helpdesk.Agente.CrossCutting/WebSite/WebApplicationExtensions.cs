using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.DataProtection.AuthenticatedEncryption;
using Microsoft.AspNetCore.DataProtection.AuthenticatedEncryption.ConfigurationModel;
using Microsoft.AspNetCore.Mvc.DataAnnotations;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.CrossCutting.WebSite
{
    [ExcludeFromCodeCoverage]
    public static class WebApplicationExtensions
    {
        private const string TALSARIA_SERVICE = "Talsaria.Helpdesk.Agente.ServiceCore";

        public static IServiceCollection AddWebHostDependencies(
            this IServiceCollection services
        )
        {
            // Linux gets none of the web stack. Calling ConfigureWebExtensions there is still
            // harmless, because it only acts when the host is a WebApplication.
            if (
                RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
                || RuntimeInformation.IsOSPlatform(OSPlatform.OSX)
            ) //sem suporte a linux
            {
                services.AddRazorPages();
                services
                    .AddMvc()
                    .AddDataAnnotationsLocalization(options =>
                    {
                        // All data-annotation messages resolve from the single Resources type,
                        // whatever model declares them.
                        options.DataAnnotationLocalizerProvider = (type, factory) =>
                            factory.Create(typeof(Resources));
                    });
                services.Configure<RequestLocalizationOptions>(options =>
                {
                    // The first entry becomes the default culture, so reordering this array
                    // changes the fallback language.
                    var supportedCultures = new[] { "en-US", "pt-BR" };
                    options
                        .SetDefaultCulture(supportedCultures[0])
                        .AddSupportedCultures(supportedCultures)
                        .AddSupportedUICultures(supportedCultures);
                });

                // Keys are stored in the application base directory under a fixed application
                // name. Changing either the name or the directory makes previously protected data
                // unreadable.
                services
                    .AddDataProtection()
                    .SetApplicationName(TALSARIA_SERVICE)
                    .PersistKeysToFileSystem(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory))
                    .UseCryptographicAlgorithms(
                        new AuthenticatedEncryptorConfiguration
                        {
                            EncryptionAlgorithm =
                                EncryptionAlgorithm.AES_256_CBC,
                            ValidationAlgorithm = ValidationAlgorithm.HMACSHA256
                        }
                    );
            }

            return services;
        }

        /// <summary>
        /// The host may not be a WebApplication, in which case it is returned unchanged.
        /// </summary>
        public static IHost ConfigureWebExtensions(this IHost host)
        {
            var app = host as WebApplication;
            if (app is not null)
            {
                // Order matters: the re-execute and exception handlers must come first to wrap
                // everything after them, and UseRouting must precede UseAuthorization.
                app.UseStatusCodePagesWithReExecute("/error/{0}")
                    .UseExceptionHandler("/Error/500")
                    .UseDefaultFiles()
                    .UseStaticFiles()
                    .UseRouting()
                    .UseAuthorization()
                    .UseRequestLocalization();
                app.MapControllerRoute(
                    name: "default",
                    pattern: "{controller=Home}/{action=Index}/{id?}"
                );
                app.MapRazorPages();
            }

            return host;
        }
    }
}
