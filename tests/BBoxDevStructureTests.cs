/*
 * Checks that the interop structs marshal to the sizes and field offsets their byte layout relies
 * on. All assertions run through Marshal.SizeOf and Marshal.OffsetOf, so they test the marshalled
 * layout, not the managed one.
 */
using System.Runtime.InteropServices;
using Lorvotro.BlackBox;
using Xunit;

namespace LorvotroBlackBox.Tests
{
    public class BBoxDevStructureTests
    {
        [Fact]
        public void ConfigStructsMarshalToTheLayoutTheirCommentsState()
        {
            Assert.Equal(164, Marshal.SizeOf(typeof(BBoxConfig)));
            Assert.Equal(40, Marshal.SizeOf(typeof(BP90A_CAMERA_CONFIG)));
            Assert.Equal(64, Marshal.SizeOf(typeof(BP90A_DEV_INFO)));
            Assert.Equal(40, Marshal.SizeOf(typeof(BP90A_PC_VIEWER_TIME)));

            // The device's setup file is read through the UI config: the model name first, the
            // checksum last.
            int size = Marshal.SizeOf(typeof(BP90A_UI_CONFIG_INFO));
            // A mismatch in any nested struct's size changes this total, so this line also guards
            // the members between the first field and the checksum.
            Assert.Equal(8192, size);
            Assert.Equal(0, Marshal.OffsetOf(typeof(BP90A_UI_CONFIG_INFO), "dev_info").ToInt32());
            Assert.Equal(0, Marshal.OffsetOf(typeof(BP90A_DEV_INFO), "MODEL_NAME").ToInt32());
            // The checksum must take the last four bytes, so it ends exactly at the end of the
            // buffer.
            Assert.Equal(size - 4, Marshal.OffsetOf(typeof(BP90A_UI_CONFIG_INFO), "nChecksumValue").ToInt32());
            // The FXAIR layout must marshal to the same total size as the BP90A one.
            Assert.Equal(size, Marshal.SizeOf(typeof(FXAIR_UI_CONFIG_INFO)));
        }
    }
}
