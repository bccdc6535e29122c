using System;
using CommonWrapper;
using ImporterWrapper;

// Sets the preview volume given as the argument, mutes, and prints what the control reads back;
// then runs the unknown-device importer through its steps.
internal static unsafe class Program
{
    private static int Main(string[] args)
    {
        int requested = int.Parse(args[0]);
        // No window exists here: any non-null handle stands for the preview window.
        var window = (WindowHandle*)0x1000;
        using (var volumeControl = new CVolumeControl())
        {
            volumeControl.Init(window);
            volumeControl.SetVolume(requested);
            volumeControl.SetMute(true);
            int volume;
            bool muted;
            volumeControl.GetVolume(&volume);
            volumeControl.GetMute(&muted);
            Console.WriteLine("volume: " + volume);
            Console.WriteLine("muted: " + muted);
            volumeControl.UnInit();
        }
        using (CIDCFImporterWrapper importer = new CIUnKnownImporterWrapper())
        {
            Console.WriteLine("InitImporter: " + importer.InitImporter());
            Console.WriteLine("InitDCFFinder: " + importer.InitDCFFinder());
            Console.WriteLine("StartFindDCFDrives: " + importer.StartFindDCFDrives());
            Console.WriteLine("InitCopyManager: " + importer.InitCopyManager());
            Console.WriteLine("GetProgressInfo: " + importer.GetProgressInfo(new ProgressInfo()));
            Console.WriteLine("SetFlags: " + importer.SetFlags(powerStatus.fileImporting));
            Console.WriteLine("WaitForThreadOver: " + importer.WaitForThreadOver());
            Console.WriteLine("UnInitCopyManager: " + importer.UnInitCopyManager());
            Console.WriteLine("UnInitDCFFinder: " + importer.UnInitDCFFinder());
        }
        new CVirtualWndWrapper().Dispose();
        return 0;
    }
}
