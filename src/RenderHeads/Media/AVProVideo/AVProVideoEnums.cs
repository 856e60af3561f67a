/*
 * Alpha packing layouts for video frames, and media error codes where zero means no error.
 */
namespace RenderHeads.Media.AVProVideo
{
    public enum AlphaPacking
    {
        None = 0,
        TopBottom = 1,
        LeftRight = 2
    }

    public enum ErrorCode
    {
        None = 0,
        LoadFailed = 100,
        DecodeFailed = 200
    }
}
