using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux;

/// <summary>
/// dmidecode prints the memory maker either by name or as its JEDEC JEP106 code, e.g. "80CE" (bank
/// byte with the continuation count, then the id) or "CE00000000000000" (the id first). Codes of
/// known makers are turned into names; anything else is returned as it came.
/// </summary>
public class DmiDecodeMemoryManufacturer : IDmiDecodeMemoryManufacturer
{
	/// <summary>
	/// Keyed by JEDEC bank (1-based) and id byte, parity bit included.
	/// </summary>
	private static readonly Dictionary<(int Bank, byte Id), string> Manufacturers = new Dictionary<(int, byte), string>
	{
		{ (1, 0xCE), "Samsung" },
		{ (1, 0xAD), "SK Hynix" },
		{ (1, 0x2C), "Micron Technology" },
		{ (1, 0xFE), "Elpida" },
		{ (2, 0x98), "Kingston" },
		{ (2, 0x4F), "Transcend" },
		{ (3, 0x9E), "Corsair" },
		{ (4, 0x0B), "Nanya Technology" },
		{ (5, 0x43), "Ramaxel Technology" },
		{ (5, 0xCB), "A-DATA Technology" },
		{ (5, 0xCD), "G.Skill" },
		{ (6, 0x9B), "Crucial Technology" }
	};

	public string GetManufacturer(string code)
	{
		var value = code?.Trim() ?? string.Empty;
		var hex = value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? value.Substring(2) : value;

		// A name, an odd number of digits or an empty value is not a code.
		if (hex.Length < 4 || hex.Length % 2 != 0 || !hex.All(Uri.IsHexDigit))
		{
			return value;
		}

		byte[] bytes = Enumerable.Range(0, hex.Length / 2)
			.Select(i => byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber))
			.ToArray();

		return Manufacturers.TryGetValue(GetBankAndId(bytes), out var name) ? name : value;
	}

	/// <summary>
	/// "80CE": the first byte counts the continuation codes (bit 7 is parity), so bank 1, id CE.
	/// "CE00…"/"7F7F9E…": each leading 7F moves to the next bank and the first other byte is the
	/// id.
	/// </summary>
	private static (int, byte) GetBankAndId(byte[] bytes)
	{
		if (bytes.Length == 2 && bytes[1] != 0 && bytes[0] != 0x7F)
		{
			return ((bytes[0] & 0x7F) + 1, bytes[1]);
		}

		int continuations = bytes.TakeWhile(x => x == 0x7F).Count();

		return continuations < bytes.Length ? (continuations + 1, bytes[continuations]) : (0, (byte)0);
	}
}
