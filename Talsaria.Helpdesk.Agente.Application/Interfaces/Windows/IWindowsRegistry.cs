/*
 * Windows-only registry contract covering typed reads, optionally in a chosen RegistryView,
 * enumeration of keys by value names, existence and kind checks, writes of strings, binaries and
 * typed values, removal, and modification dates.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;

[SupportedOSPlatform("Windows")]
public interface IWindowsRegistry
{
    /// <summary>
    /// params lets callers pass any number of value names; the result holds one name-to-value
    /// dictionary per matching key.
    /// </summary>
    ValueTask<List<Dictionary<string, object>>> GetAllKeysByNameAndValueAsync(string keyPath, params string[] names);
    string GetKeyPrefix();
    string GetUnicodeBinaryValue(string key, string name);
    T GetValue<T>(string keyPath, string keyName);

    T GetValue<T>(string keyPath, string keyName, RegistryView view);

    void Remove(String key);

    void Write(string key, string name, object value, RegistryValueKind valueKind);

    void Write(string key, string name, string value);

    void WriteBinary(string key, string name, string value);
    bool KeyExists(string path, string keyName);
    RegistryValueKind GetValueKind(string path, string keyName);
    /// <summary>
    /// The result is nullable, so callers must handle a missing date; is32Bit and registryHive
    /// choose where the key is looked up.
    /// </summary>
    DateTime? GetModifiedDate(bool is32Bit, RegistryHive registryHive, string path);
}
