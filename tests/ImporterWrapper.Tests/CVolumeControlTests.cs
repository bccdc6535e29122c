/*
 * Checks CVolumeControl's return codes across its lifecycle. A control initialised with a fixed
 * window address returns 0 from each call, and reads back the volume and mute it was given.
 * Volumes outside 0 to 100 are clamped. Null out-pointers give E_POINTER, and every call returns 1
 * once the control is disposed.
 */
using CommonWrapper;
using Xunit;

namespace ImporterWrapper.Tests
{
    public unsafe class CVolumeControlTests
    {
        /// <summary>
        /// E_POINTER is the signed int form of HRESULT 0x80004003, matching the int that GetVolume
        /// and GetMute return.
        /// </summary>
        private const int E_POINTER = -2147467261;
        /// <summary>
        /// This is a fixed nonzero address. The tests only pass it to Init and never read through
        /// it.
        /// </summary>
        private static readonly WindowHandle* Window = (WindowHandle*)0x1000;

        [Fact]
        public void AttachedControlReadsBackVolumeAndMuteAsSet()
        {
            using (var control = new CVolumeControl())
            {
                Assert.Equal(0, control.Init(Window));
                Assert.Equal(0, control.SetVolume(40));
                Assert.Equal(0, control.SetMute(true));
                int volume;
                bool muted;
                Assert.Equal(0, control.GetVolume(&volume));
                Assert.Equal(0, control.GetMute(&muted));
                Assert.Equal(40, volume);
                Assert.True(muted);
                Assert.Equal(0, control.UnInit());
            }
        }

        /// <summary>
        /// For 150, SetVolume still returns 0 and GetVolume reads 100. For -5 it returns 0 and
        /// reads 0.
        /// </summary>
        [Theory]
        [InlineData(150, 100)]
        [InlineData(-5, 0)]
        public void SetVolumeClampsToZeroThroughHundred(int requested, int expected)
        {
            using (var control = new CVolumeControl())
            {
                control.Init(Window);
                Assert.Equal(0, control.SetVolume(requested));
                int volume;
                control.GetVolume(&volume);
                Assert.Equal(expected, volume);
            }
        }

        [Fact]
        public void NullOutPointersReturnEPointer()
        {
            // Init is never called here, so the null check must hold on a control that was never
            // initialised.
            using (var control = new CVolumeControl())
            {
                Assert.Equal(E_POINTER, control.GetVolume(null));
                Assert.Equal(E_POINTER, control.GetMute(null));
            }
        }

        [Fact]
        public void EveryCallFailsAfterDispose()
        {
            // This control is not in a using block because Dispose is called explicitly before any
            // other call.
            var control = new CVolumeControl();
            control.Dispose();
            int volume;
            bool muted;
            Assert.Equal(1, control.Init(Window));
            Assert.Equal(1, control.SetVolume(50));
            Assert.Equal(1, control.GetVolume(&volume));
            Assert.Equal(1, control.SetMute(true));
            Assert.Equal(1, control.GetMute(&muted));
            Assert.Equal(1, control.UnInit());
        }
    }
}
