using System.Diagnostics.CodeAnalysis;
using System.Management.Automation.Host;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Powershell;

/// <summary>
/// A fixed-size window with no screen buffer: the remote side draws the output itself, so reading
/// keys or the buffer is not supported.
/// </summary>
[SupportedOSPlatform("Windows")]
[ExcludeFromCodeCoverage]
public class PowershellHostRawUserInterface : PSHostRawUserInterface
{
    private static readonly Size WINDOW = new Size(120, 50);

    public override ConsoleColor BackgroundColor { get; set; } = ConsoleColor.Black;

    public override ConsoleColor ForegroundColor { get; set; } = ConsoleColor.White;

    public override Size BufferSize { get; set; } = WINDOW;

    public override Coordinates CursorPosition { get; set; }

    public override int CursorSize { get; set; }

    public override bool KeyAvailable => false;

    public override Size MaxPhysicalWindowSize => WINDOW;

    public override Size MaxWindowSize => WINDOW;

    public override Coordinates WindowPosition { get; set; }

    public override Size WindowSize { get; set; } = WINDOW;

    public override string WindowTitle { get; set; } = string.Empty;

    public override void FlushInputBuffer()
    {
    }

    public override BufferCell[,] GetBufferContents(Rectangle rectangle) => throw new NotSupportedException();

    public override KeyInfo ReadKey(ReadKeyOptions options) => throw new NotSupportedException();

    public override void ScrollBufferContents(Rectangle source, Coordinates destination, Rectangle clip, BufferCell fill) => throw new NotSupportedException();

    public override void SetBufferContents(Coordinates origin, BufferCell[,] contents) => throw new NotSupportedException();

    public override void SetBufferContents(Rectangle rectangle, BufferCell fill) => throw new NotSupportedException();
}
