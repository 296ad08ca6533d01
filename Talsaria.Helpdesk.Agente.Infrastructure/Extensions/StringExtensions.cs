/*
 * Maps registry root names to RegistryHive values. Matching is exact and case-sensitive, so "hklm"
 * or a full key path such as "HKLM\Software" throws ArgumentException. HKEY_USERS and
 * HKEY_CURRENT_CONFIG are accepted only in their full form.
 */
using Microsoft.Win32;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Extensions
{
    [SupportedOSPlatform("Windows")]
    public static class StringExtensions
    {
        /// <summary>
        /// Transforma o path do registro em um <see cref="RegistryHive"/>.
        /// </summary>
        /// <param name="path">E.g. HKEY_USERS, HKEY_CURRENT_USER/HKCU, HKEY_CLASSES_ROOT/HKCR, HKEY_LOCAL_MACHINE/HKLM, HKEY_CURRENT_CONFIG</param>
        /// <exception cref="ArgumentException"></exception>
        /// <returns><see cref="RegistryHive"/></returns>
        public static RegistryHive ConvertToHive(this string path)
        {
            // Any other string, including null, falls to the default case and throws.
            switch (path)
            {
                case "HKEY_CLASSES_ROOT":
                case "HKCR":
                    return RegistryHive.ClassesRoot; 
                case "HKEY_CURRENT_USER":
                case "HKCU":
                    return RegistryHive.CurrentUser;
                case "HKLM":
                case "HKEY_LOCAL_MACHINE":
                    return RegistryHive.LocalMachine;
                case "HKEY_USERS":
                    return RegistryHive.Users;
                case "HKEY_CURRENT_CONFIG":
                    return RegistryHive.CurrentConfig;
                default:
                    throw new ArgumentException("Invalid Hive");
            }
        }
    }
}
