/*
 * Drives CIUnKnownImporterWrapper through its CIDCFImporterWrapper base with an observer whose
 * notification handlers do nothing. Each bool-returning step must return true, and each void step
 * must not throw. Dispose is called twice on this importer and on a CVirtualWndWrapper, and the
 * second call must not throw.
 */
using Xunit;

namespace ImporterWrapper.Tests
{
    public class ImporterTests
    {
        /// <summary>
        /// All six OnNotifyStatus overloads have empty bodies, so any notification the importer
        /// sends cannot affect the test.
        /// </summary>
        private class Observer : IDCFCallback
        {
            public void OnNotifyStatus(stopProgram status) { }
            public void OnNotifyStatus(UPDATEINFOTYPE type, ProgressInTime percentage, ERRORTYPE error) { }
            public void OnNotifyStatus(UPDATEINFOTYPE type, ERRORTYPE error) { }
            public void OnNotifyStatus(UPDATEINFOTYPE type, ProgressInfo progressInfo) { }
            public void OnNotifyStatus(UPDATEINFOTYPE type, string fileName, ERRORTYPE error) { }
            public void OnNotifyStatus(UPDATEINFOTYPE type, CopyFileInfo fileInfo, ERRORTYPE error) { }
        }

        [Fact]
        public void UnknownImporterRunsEveryStepAndDisposesTwice()
        {
            // The variable is declared as the base type, so each call resolves through
            // CIDCFImporterWrapper's members.
            CIDCFImporterWrapper importer = new CIUnKnownImporterWrapper();
            var observer = new Observer();
            importer.AttachPowerObserver(observer);
            Assert.True(importer.InitImporter());
            Assert.True(importer.InitDCFFinder());
            Assert.True(importer.StartFindDCFDrives());
            Assert.True(importer.InitCopyManager());
            Assert.True(importer.GetProgressInfo(new ProgressInfo()));
            Assert.True(importer.SetFlags(powerStatus.fileImporting));
            Assert.True(importer.WaitForThreadOver());
            importer.RemoveImportedContents();
            Assert.True(importer.UnInitCopyManager());
            Assert.True(importer.UnInitDCFFinder());
            // The same observer is removed both as a power observer and through DetatchObserver.
            // Neither call may throw.
            importer.DetachPowerObserver(observer);
            importer.DetatchObserver(observer);
            importer.Dispose();
            // The second Dispose checks that disposing an already disposed importer does not
            // throw.
            importer.Dispose();
        }

        [Fact]
        public void VirtualWndWrapperDisposesTwice()
        {
            var wrapper = new CVirtualWndWrapper();
            wrapper.Dispose();
            wrapper.Dispose();
        }
    }
}
