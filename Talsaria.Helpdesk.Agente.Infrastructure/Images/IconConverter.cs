using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Abstractions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Images;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Images;

/// <summary>
/// The personalization icons come as image links (PNG); the agent keeps them as .ico files. An
/// .ico file holds a PNG image as it is, so a PNG is wrapped in a one-image icon header and any
/// bytes that already are an icon are written unchanged.
/// </summary>
public class IconConverter : IIconConverter
{
    private const int ICON_DIR_SIZE = 6;
    private const int ICON_DIR_ENTRY_SIZE = 16;

    private static readonly byte[] IconSignature = { 0, 0, 1, 0 };
    private static readonly byte[] PngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

    private readonly IFileSystem _fileSystem;

    public IconConverter(IFileSystem fileSystem)
    {
        ArgumentNullException.ThrowIfNull(fileSystem);

        _fileSystem = fileSystem;
    }

    public void SaveIcon(byte[] bytes, string path)
    {
        ArgumentNullException.ThrowIfNull(bytes);

        if (bytes.AsSpan().StartsWith(IconSignature))
        {
            _fileSystem.File.WriteAllBytes(path, bytes);
            return;
        }

        using var stream = new MemoryStream(ICON_DIR_SIZE + ICON_DIR_ENTRY_SIZE + bytes.Length);
        using (var writer = new BinaryWriter(stream))
        {
            // ICONDIR: reserved, type 1 (icon), one image.
            writer.Write((short)0);
            writer.Write((short)1);
            writer.Write((short)1);

            // ICONDIRENTRY: width and height (0 stands for 256 or more), no palette, one plane,
            // 32 bits per pixel, then the image's size and where it starts.
            writer.Write(ToIconSize(ReadPngDimension(bytes, 16)));
            writer.Write(ToIconSize(ReadPngDimension(bytes, 20)));
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((short)1);
            writer.Write((short)32);
            writer.Write(bytes.Length);
            writer.Write(ICON_DIR_SIZE + ICON_DIR_ENTRY_SIZE);

            writer.Write(bytes);
        }

        _fileSystem.File.WriteAllBytes(path, stream.ToArray());
    }

    /// <summary>
    /// Width and height are big-endian numbers of the IHDR chunk, at bytes 16 and 20 of a PNG;
    /// anything else gives 0.
    /// </summary>
    private static int ReadPngDimension(byte[] bytes, int offset)
    {
        if (!bytes.AsSpan().StartsWith(PngSignature) || bytes.Length < offset + 4)
            return 0;

        return BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(offset, 4));
    }

    private static byte ToIconSize(int size) => size is > 0 and < 256 ? (byte)size : (byte)0;
}
