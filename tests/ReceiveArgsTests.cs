/*
 * Checks that the TCP and UDP receive-argument types expose the Count bytes starting at Offset,
 * both as a new array and by copying them into a target at a given index. It also checks that
 * Notepad.Message returns without throwing.
 */
using WELROFEN.Fun;
using WELROFEN.TcpLib;
using WELROFEN.UdpLib;
using Xunit;

public class ReceiveArgsTests
{
    static readonly byte[] Buffer = { 10, 11, 12, 13, 14, 15 };

    [Fact]
    public void TcpReceiveArgs_ReturnsAndCopiesCountBytesFromOffset()
    {
        // Offset 2 and Count 3 select 12, 13 and 14, and copying them at index 1 into 5 bytes
        // leaves indexes 0 and 4 at zero.
        var args = new TcpReceiveArgs { Data = Buffer, Offset = 2, Count = 3 };
        byte[] target = new byte[5];
        args.CopyTo(target, 1);

        Assert.Equal(new byte[] { 12, 13, 14 }, args.ToArray());
        Assert.Equal(new byte[] { 0, 12, 13, 14, 0 }, target);
    }

    [Fact]
    public void UdpReceiveArgs_ReturnsAndCopiesCountBytesFromOffset()
    {
        var args = new UdpReceiveArgs { Data = Buffer, Offset = 1, Count = 2 };
        byte[] target = new byte[4];
        args.CopyTo(target, 2);

        Assert.Equal(new byte[] { 11, 12 }, args.ToArray());
        Assert.Equal(new byte[] { 0, 0, 11, 12 }, target);
    }

    [Fact]
    public void NotepadMessage_WithoutNotepad_ReturnsQuietly()
    {
        // The test passes if no exception is thrown.
        Notepad.Message("hello");
    }
}
