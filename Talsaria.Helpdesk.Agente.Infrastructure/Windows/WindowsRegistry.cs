/*
 * Reads and writes the Windows registry through Microsoft.Win32, with a P/Invoke path for a key's
 * last write time. GetAllKeysByNameAndValueAsync walks a key path and all of its subkeys in four
 * places, LocalMachine and CurrentUser each in the 64-bit and then the 32-bit view. For each key
 * holding any of the requested value names it collects a dictionary of those values, tagged with
 * the key name and view. Reads treat blank string values as absent. Writing, removing, existence
 * checks and value kinds all work under LocalMachine.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Windows;

[ExcludeFromCodeCoverage]
[SupportedOSPlatform("Windows")]
public class WindowsRegistry : IWindowsRegistry
{
    #region CONSTANTS

    /// <summary>
    /// Access mask parts combined in GetModifiedDate: read rights and value query permission, plus
    /// one WOW64 flag that picks the 32-bit or 64-bit view.
    /// </summary>
    private const int STANDARD_RIGHTS_READ = 0x00020000;
    private const int KEY_QUERY_VALUE = 0x0001;

    private const int KEY_WOW64_64KEY = 0x0100;
    private const int KEY_WOW64_32KEY = 0x0200;

    #endregion

    #region DLL IMPORTS

    [DllImport("advapi32.dll", EntryPoint = "RegQueryInfoKey", SetLastError = true)]
    private static extern int RegQueryInfoKey(
            UIntPtr hkey, out StringBuilder lpClass, ref uint lpcbClass,
            IntPtr lpReserved, out uint lpcSubKeys, out uint lpcbMaxSubKeyLen,
            out uint lpcbMaxClassLen, out uint lpcValues, out uint lpcbMaxValueNameLen,
            out uint lpcbMaxValueLen, out uint lpcbSecurityDescriptor,
            ref System.Runtime.InteropServices.ComTypes.FILETIME lpftLastWriteTime);

    [DllImport("advapi32.dll", EntryPoint = "RegCloseKey", SetLastError = true)]
    private static extern int RegCloseKey(System.UIntPtr hKey);

    [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
    private static extern int RegOpenKeyEx(
        UIntPtr hKey,
        string subKey,
        int ulOptions,
        int samDesired,
        out System.UIntPtr hkResult);

    #endregion
    private readonly ILogger<WindowsRegistry> _logger;

    public WindowsRegistry(ILogger<WindowsRegistry> logger)
    {
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));
        _logger = logger;
    }
    
    #region Private Methods

    /// <summary>
    /// Depth-first walk that records the current key's matches before visiting its subkeys, so a
    /// parent always precedes its children in foundValues; a null key ends the branch.
    /// </summary>
    private async ValueTask IterateRegistry(RegistryKey? key, List<Dictionary<string, object?>> foundValues, params string[] names)
    {
        if (key is null)
        {
            return;
        }

        Dictionary<string, object?> dados = new Dictionary<string, object?>();
        foreach (string name in names)
        {
            object? value = GetValue(key, name);
            if (value is not null)
            {
                dados.Add(name, value);
            }
        }

        // A key is listed only when at least one requested name has a usable value, e.g. names
        // DisplayName and Version on a key holding only Version = 1.2 yield Version, Is32Bit and
        // RegistryKey. A requested name equal to Is32Bit or RegistryKey makes Add throw on the
        // duplicate entry.
        if (dados.Count > 0)
        {
            dados.Add("Is32Bit", key.View == RegistryView.Registry32);
            dados.Add("RegistryKey", key.Name);
            foundValues.Add(dados);
        }

        foreach(string subKeyName in key.GetSubKeyNames())
        {
            // A subkey that cannot be opened, e.g. because access is denied, is logged and skipped
            // so the rest of the walk continues, and the using disposes each subkey once its
            // branch is done.
            try
            {
                using RegistryKey? subChave = key.OpenSubKey(subKeyName, false);
                await IterateRegistry(subChave, foundValues, names);
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_REGISTRY_OPENSUBKEY_FAILURE);
            }
        }
    }
    private object? GetValue(RegistryKey key, string name)
    {
        object? value = key.GetValue(name);
        
        if (value is null)
        {
            return null;
        }
        
        // https://learn.microsoft.com/en-us/dotnet/api/microsoft.win32.registryvaluekind?#fields
        if (key.GetValueKind(name) == RegistryValueKind.String && string.IsNullOrWhiteSpace((string?)value))
        {
            return null;
        }

        return value;
    }

    #endregion

    #region Interface Implemetation

    public async ValueTask<List<Dictionary<string, object?>>> GetAllKeysByNameAndValueAsync(string keyPath, params string[] names)
    {
        List<Dictionary<string, object?>> foundValues = new List<Dictionary<string, object?>>();

        // Each hive and view pair is opened and disposed in turn, and a keyPath missing from one
        // place is skipped; on 64-bit Windows the 32-bit view of redirected keys such as those
        // under SOFTWARE reads the WOW6432Node copy, so both views can add entries.
        using (RegistryKey chaveBase = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
        using (RegistryKey? chave = chaveBase.OpenSubKey(keyPath, false))
        {
            if (chave is not null)
            {
                await IterateRegistry(chave, foundValues, names);
            }
        }
        using (RegistryKey chaveBase = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
        using (RegistryKey? chave = chaveBase.OpenSubKey(keyPath, false))
        {
            if (chave is not null)
            {
                await IterateRegistry(chave, foundValues, names);
            }
        }
        // CurrentUser is the hive of the account running the process.
        using (RegistryKey chaveBase = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64))
        using (RegistryKey? chave = chaveBase.OpenSubKey(keyPath, false))
        {
            if (chave is not null)
            {
                await IterateRegistry(chave, foundValues, names);
            }
        }
        using (RegistryKey chaveBase = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32))
        using (RegistryKey? chave = chaveBase.OpenSubKey(keyPath, false))
        {
            if (chave is not null)
            {
                await IterateRegistry(chave, foundValues, names);
            }
        }

        return foundValues;
    }
    /// <summary>
    /// Reads from LocalMachine only: a missing key, a missing value or a blank string gives
    /// default(T); otherwise Convert.ChangeType converts, so a DWORD 1 read as string becomes "1",
    /// a byte array read as byte[] comes back as is, and a pair with no conversion throws
    /// InvalidCastException.
    /// </summary>
    public T? GetValue<T>(string keyPath, string keyName, RegistryView view)
    {
        object? value = null;
        using (RegistryKey chaveBase = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
        using (RegistryKey? key = chaveBase.OpenSubKey(keyPath, false))
        {
            if(key is not null)
            {
                value = GetValue(key, keyName);
            }
        }

        if (value is null)
        {
            return default;
        }

        return (T)Convert.ChangeType(value, typeof(T));
    }
    /// <summary>
    /// RegistryView.Default reads the view that matches the process's own bitness.
    /// </summary>
    public T? GetValue<T>(string keyPath, string keyName) => (T?)GetValue<T>(keyPath, keyName, RegistryView.Default);
    public string? GetUnicodeBinaryValue(string key, string name)
    {
        byte[]? bytes = GetValue<byte[]?>(key, name);

        if (bytes is null)
        {
            return null;
        }

        // The bytes are decoded as UTF-16LE, the reverse of WriteBinary, e.g. 41 00 42 00 gives
        // AB; any trailing zero bytes come through as NUL characters.
        return System.Text.Encoding.Unicode.GetString(bytes);
    }
    public void Write(string key, string name, string? value)
    {
        // The key is opened writable, or created together with any missing parents when absent; a
        // string value is stored as REG_SZ, and a null value makes SetValue throw
        // ArgumentNullException.
        RegistryKey? keyRegistry = Registry.LocalMachine.OpenSubKey(key, true);
        if (keyRegistry is null)
        {
            keyRegistry = Registry.LocalMachine.CreateSubKey(key);
        }
        keyRegistry.SetValue(name, value);
        keyRegistry.Close();
    }
    public void WriteBinary(string key, string name, string value)
    {
        RegistryKey? keyRegistry = Registry.LocalMachine.OpenSubKey(key, true);
        if (keyRegistry is null)
        {
            keyRegistry = Registry.LocalMachine.CreateSubKey(key);
        }
        // Stored as REG_BINARY holding the UTF-16LE bytes of the text, which GetUnicodeBinaryValue
        // reads back.
        byte[] bytes = Encoding.Unicode.GetBytes(value);
        keyRegistry.SetValue(name, bytes);
        keyRegistry.Close();
    }
    public void Write(string key, string name, object value, RegistryValueKind valueKind)
    {
        RegistryKey? keyRegistry = Registry.LocalMachine.OpenSubKey(key, true);
        if (keyRegistry is null)
        {
            keyRegistry = Registry.LocalMachine.CreateSubKey(key);
        }
        // valueKind fixes the stored registry type instead of letting SetValue infer it from the
        // .NET type of value.
        keyRegistry.SetValue(name, value, valueKind);
        keyRegistry.Close();
    }
    /// <summary>
    /// Deletes the subkey and everything below it; a missing key is ignored because
    /// throwOnMissingSubKey is false.
    /// </summary>
    public void Remove(string key) => Registry.LocalMachine.DeleteSubKeyTree(key, false);
    /// <summary>
    /// RegistryKey.ToString gives the key name, here HKEY_LOCAL_MACHINE.
    /// </summary>
    public string GetKeyPrefix() => Registry.LocalMachine.ToString();
    public bool KeyExists(string path, string keyName)
    {
        using RegistryKey? key = Registry.LocalMachine.OpenSubKey(path);

        if (key is null)
        {
            return false;
        }

        // Checks for a value name, not a subkey; the match is ordinal and case-sensitive, so
        // version does not find a value stored as Version.
        return key.GetValueNames().Contains(keyName);
    }
    public RegistryValueKind GetValueKind(string path, string keyName)
    {
        using RegistryKey? key = Registry.LocalMachine.OpenSubKey(path);

        // The key must exist, since a null key throws NullReferenceException here, and a missing
        // value name makes GetValueKind throw IOException.
        return key!.GetValueKind(keyName)!;
    }
    /// <summary>
    /// The key's last write time, read with RegQueryInfoKey from the 32-bit or 64-bit view of the
    /// hive. A key that cannot be opened or queried gives null.
    /// </summary>
    public DateTime? GetModifiedDate(bool is32Bit, RegistryHive registryHive, string path)
    {
        // e.g. is32Bit true gives 0x20000 | 0x1 | 0x200 = 0x20201.
        int access = STANDARD_RIGHTS_READ | KEY_QUERY_VALUE | (is32Bit ? KEY_WOW64_32KEY : KEY_WOW64_64KEY);
        // Each RegistryHive value is the hive's predefined handle, so it is cast straight to a
        // handle, with unchecked allowing the negative int to become its uint bit pattern. A
        // non-zero return is a Win32 error code, so the key is reported as unreadable.
        if (RegOpenKeyEx((UIntPtr)unchecked((uint)registryHive), path, 0, access, out UIntPtr hKey) != 0)
        {
            return null;
        }

        // The try starts only after a successful open, so the finally never closes a handle that
        // was not obtained.
        try
        {
            uint classLength = 0;
            var lastWriteTime = new System.Runtime.InteropServices.ComTypes.FILETIME();
            if (RegQueryInfoKey(hKey, out _, ref classLength, IntPtr.Zero, out _, out _, out _, out _, out _, out _, out _, ref lastWriteTime) != 0)
            {
                return null;
            }

            // FILETIME splits a 64-bit count of 100-nanosecond intervals since 1601 UTC into two
            // halves; the low half goes through uint so its sign bit does not spill into the high
            // half, and FromFileTime returns local time.
            long fileTime = ((long)lastWriteTime.dwHighDateTime << 32) | (uint)lastWriteTime.dwLowDateTime;
            return DateTime.FromFileTime(fileTime);
        }
        finally
        {
            RegCloseKey(hKey);
        }
    }

    #endregion
}
