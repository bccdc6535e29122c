/*
 * Hosts a native preview window inside WPF and hands its window handles to a playback object, and
 * declares the enums, structs, callback interfaces and delegate that carry status, error and file
 * data across the managed/native boundary. The preview host is built first, with or without
 * geometry, and only the four-argument constructor creates a volume control. SetManagedClass then
 * supplies the IPlayControl. SetWindowToHandler passes the stored child and parent handles to
 * InitPlay and re-binds the volume control to the child handle. Dispose(true) destroys that child
 * window before the base HwndHost is disposed.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows;
using System.Xml.Serialization;

namespace ImporterWrapper
{
    #region 追加
    /// <summary>
    /// Playback side driven by the preview host; InitPlay receives the child and parent window
    /// pointers, and SetWindowToHandler ignores its result.
    /// </summary>
    public unsafe interface IPlayControl
    {
        /// <summary>
        /// U1 marshals the result as a single byte, the size of a C++ bool, rather than the
        /// four-byte Win32 BOOL used by default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool InitPlay(WindowHandle* hwnd, WindowHandle* hParentWnd);
        /// <summary>
        /// Takes edges, not a size: a 320×240 area whose top-left corner is at (10, 20) is passed
        /// as 10, 20, 330, 260.
        /// </summary>
        void SetPreviewRect(int left, int top, int right, int bottom);
    }

    /// <summary>
    /// Receiver for mute and level notifications; the host keeps it in m_callback after
    /// SetVolumnCallback is called.
    /// </summary>
    public interface IVolumeCallback
    {
        /// <summary>
        /// Marshalled as a single byte, like the other U1 bool parameters in this file.
        /// </summary>
        void OnNotifyVolumeStatus([MarshalAs(UnmanagedType.U1)] bool IsMute);
        void OnNotifyVolumeChange(int volume);
    }

    public unsafe partial class CPreviewHwndHost : HwndHost, IKeyboardInputSink
    {
        /// <summary>
        /// Null until SetManagedClass is called, and while it is null SetWindowToHandler does
        /// nothing at all.
        /// </summary>
        private IPlayControl m_pEditor;
        /// <summary>
        /// Native preview window pointer. SetWindowToHandler gives it to InitPlay and to the volume
        /// control, and Dispose(true) destroys it; null means there is no window to destroy.
        /// </summary>
        private WindowHandle* m_hWnd;
        /// <summary>
        /// Passed as the second argument to InitPlay; nothing else in this class reads it.
        /// </summary>
        private WindowHandle* m_hWndParent;
        /// <summary>
        /// Keeping the delegate in a field keeps it reachable for as long as the host object is
        /// reachable.
        /// </summary>
        private CallbackFunc m_pCallbackFunc;
        /// <summary>
        /// Width, height and top-left corner come from the four-argument constructor; the
        /// parameterless constructor sets all four to 0.
        /// </summary>
        private int m_width;
        private int m_height;
        private int m_topLeftX;
        private int m_topLeftY;
        /// <summary>
        /// Neither constructor assigns these edges, so each starts at the default 0.0.
        /// </summary>
        private double left;
        private double right;
        private double top;
        private double bottom;
        /// <summary>
        /// Written only by SetIlinkFlag and SetDVDFlags; both constructors start them at false.
        /// </summary>
        private bool isIlink;
        private bool isDVD;
        /// <summary>
        /// Created by the four-argument constructor and left null by the parameterless one, which
        /// is why SetWindowToHandler checks for null before using it.
        /// </summary>
        public CommonWrapper.CVolumeControl pVolumeControl;
        /// <summary>
        /// Public, so it can be set directly or through SetVolumnCallback with the same effect.
        /// </summary>
        public IVolumeCallback m_callback;

        /// <summary>
        /// Win32 call that destroys the given window. Its bool result uses the default four-byte
        /// BOOL marshalling, and DestroyPreviewWindow ignores it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(WindowHandle* hWnd);

        /// <summary>
        /// Stores the geometry, clears every handle and callback, and creates the volume control
        /// that SetWindowToHandler later binds to the preview window.
        /// </summary>
        public CPreviewHwndHost(int topLeftX, int topLeftY, int width, int height)
        {
            m_pEditor = null;
            m_hWnd = null;
            m_hWndParent = null;
            m_pCallbackFunc = null;
            m_width = width;
            m_height = height;
            m_topLeftX = topLeftX;
            m_topLeftY = topLeftY;
            isIlink = false;
            isDVD = false;
            m_callback = null;
            try
            {
                pVolumeControl = new CommonWrapper.CVolumeControl();
            }
            catch (System.Exception)
            {
                // If the volume control cannot be created, the caller never gets a reference to
                // dispose, so the base HwndHost is disposed here before the exception leaves the
                // constructor.
                base.Dispose(true);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Builds a host with zero geometry and no volume control. SetWindowToHandler then only
        /// calls InitPlay, and m_callback stays at its default null.
        /// </summary>
        public CPreviewHwndHost()
        {
            m_pEditor = null;
            m_hWnd = null;
            m_hWndParent = null;
            m_pCallbackFunc = null;
            m_width = 0;
            m_height = 0;
            m_topLeftX = 0;
            m_topLeftY = 0;
            isIlink = false;
            isDVD = false;
            pVolumeControl = null;
        }

        /// <summary>
        /// A later call replaces the earlier object; passing null makes SetWindowToHandler a no-op.
        /// </summary>
        public void SetManagedClass(IPlayControl pEditor)
        {
            m_pEditor = pEditor;
        }

        //////////////////////////////////////////////////////////////////////
        // 概  要  C++ ウインドウとの関連付け
        // 戻り値  なし
        //////////////////////////////////////////////////////////////////////
        public void SetWindowToHandler()
        {
            // Without a playback object, the volume control is not touched either.
            if (m_pEditor != null)
            {
                // InitPlay's result is not checked, so the volume control is re-bound even if
                // playback setup reports failure.
                m_pEditor.InitPlay(m_hWnd, m_hWndParent);
                // Reading the field once into a local means the null check and the two calls below
                // all use the same reference.
                CommonWrapper.CVolumeControl pVolume = pVolumeControl;
                if (pVolume != null)
                {
                    // UnInit always runs before Init, so each call re-initializes the volume
                    // control against the current m_hWnd, including when SetWindowToHandler is
                    // called again.
                    pVolume.UnInit();
                    pVolume.Init(m_hWnd);
                }
            }
        }

        /// <summary>
        /// Stores the delegate for this host; passing null clears it.
        /// </summary>
        public void SetCallback(CallbackFunc callback)
        {
            m_pCallbackFunc = callback;

        }
        public void SetVolumnCallback(IVolumeCallback callback)
        {
            m_callback = callback;
        }
        /// <summary>
        /// Always returns true. Both the flag and the result cross as single-byte bools.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetIlinkFlag([MarshalAs(UnmanagedType.U1)]bool flag)
        {
            isIlink = flag;
            return true;
        }

        /// <summary>
        /// Same contract as SetIlinkFlag: it stores the flag and always returns true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool SetDVDFlags([MarshalAs(UnmanagedType.U1)]bool flag)
        {
            isDVD = flag;
            return true;
        }

        /// <summary>
        /// Destroys the preview window through user32 when a pointer is held; with a null m_hWnd it
        /// does nothing.
        /// </summary>
        void DestroyPreviewWindow()
        {
            // The local copy means the null check and the DestroyWindow call use the same pointer
            // value.
            WindowHandle* p = m_hWnd;
            if (p != null)
            {
                DestroyWindow(p);
            }
        }

        /// <summary>
        /// HwndHost calls this when it tears down its hosted window. It is empty here because the
        /// native preview window is destroyed by DestroyPreviewWindow from Dispose(true) instead.
        /// </summary>
        protected override void DestroyWindowCore(HandleRef hwnd)
        {

        }

        /// <summary>
        /// On the disposing path, the preview window is destroyed first and the base is then
        /// disposed with true. On the finalizer path, no window call is made and false is simply
        /// forwarded.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool p)
        {
            if (p)
            {
                try
                {
                    this.DestroyPreviewWindow();
                }
                finally
                {
                    // Because this is in finally, the base dispose runs even if
                    // DestroyPreviewWindow throws.
                    base.Dispose(true);
                }
            }
            else
            {
                // The finalizer path makes no user32 call and leaves all cleanup to the base
                // class.
                base.Dispose(false);
            }
        }

    }
    #endregion
    #region 元ファイルから
    #region "VZEVInterfacesInterfaces.h"
    /// <summary>
    /// Signature of the callback stored by SetCallback: a 32-bit message id, two 64-bit parameters
    /// and a 64-bit result.
    /// </summary>
    public delegate UInt64 CallbackFunc(UInt32 msgid, UInt64 param1, UInt64 param2);


    /// <summary>
    /// Every value is explicit, so only the numbers matter, not the declaration order. UNKNOWN is
    /// -1, outside the 0–12 range of the named codecs.
    /// </summary>
    public enum VIDEO_CODEC
    {
        VIDEO_CODEC_DIVX = 12,
        VIDEO_CODEC_MOV = 11,
        VIDEO_CODEC_WMV = 10,
        VIDEO_CODEC_DVR_MS = 9,
        VIDEO_CODEC_MPEG4 = 8,
        VIDEO_CODEC_MPEG2_ES = 7,
        VIDEO_CODEC_MPEG2_TS = 6,
        VIDEO_CODEC_MPEG2_PS = 5,
        VIDEO_CODEC_MPEG1_ES = 4,
        VIDEO_CODEC_MPEG1_PS = 3,
        VIDEO_CODEC_AVI = 2,
        VIDEO_CODEC_DV_AVI = 1,
        VIDEO_CODEC_RAW_DV = 0,
        VIDEO_CODEC_UNKNOWN = -1,
    }

    /// <summary>
    /// Photo formats occupy 512–518, video formats 768–782, and 0 is unknown. 781 and 782 are
    /// declared after Unknown, which has no effect because every value is explicit.
    /// </summary>
    public enum FORMAT
    {
        vzFormat_Video_M2e = 780,
        vzFormat_Video_MPEG2PS_VZEV = 779,
        vzFormat_Video_Sony_TaggedTS = 778,
        vzFormat_Video_Sony_MP4 = 777,
        vzFormat_Video_Sony_MVM = 776,
        vzFormat_Video_MPEG1OR2 = 775,
        vzFormat_Video_DVRMS = 774,
        vzFormat_Video_WMV = 773,
        vzFormat_Video_AVI = 772,
        vzFormat_Video_MPEG4 = 771,
        vzFormat_Video_MPEG2TS = 770,
        vzFormat_Video_MPEG2PS = 769,
        vzFormat_Video_MPEG1 = 768,
        vzFormat_Photo_DIB = 518,
        vzFormat_Photo_VENUSYUV = 517,
        vzFormat_Photo_TIFF = 516,
        vzFormat_Photo_PNG = 515,
        vzFormat_Photo_BMP = 514,
        vzFormat_Photo_GIF = 513,
        vzFormat_Photo_JPG = 512,
        vzFormat_Unknown = 0,
        vzFormat_Video_MPEG2TS_192 = 782,
        vzFormat_Video_SC2K = 781,
    }

    /// <summary>
    /// Mixes error and status values: OK is 9, Percentage is 10 and OneFileCopied is 12.
    /// InsufficiencyDiskFreeSpace is 0, so default(ERRORTYPE) equals that member, not OK.
    /// </summary>
    public enum ERRORTYPE
    {
        DestinationLost = 15,
        driveAdd = 8,
        driveLost = 7,
        copyCancel = 6,
        FolderReadOnly = 14,
        TooLongName = 13,
        OneFileCopied = 12,
        Percentage = 10,
        OK = 9,
        DirNotExist = 5,
        SourceFileIsNotExist = 4,
        FileAlreadyExist = 3,
        Unknown = 2,
        NotExistDestinationPath = 1,
        InsufficiencyDiskFreeSpace = 0,
        ExtractThumbnail = 11,
    }

    /// <summary>
    /// Codes are grouped by numeric range: 0 is success, 1–8 and 9999 are system errors,
    /// 10000–10006 are common errors, and each subsystem has its own block, such as 120000 for
    /// burning or 330000 for the DVD writer. Most blocks start with an Unknown member. Because 0 is
    /// success, default(ErrorCode) reads as success.
    /// </summary>
    public enum ErrorCode
    {
        ErrorVideoCapsuleReadingFailed = 480008,
        ErrorVideoCapsuleIsPlayList = 480007,
        ErrorVideoCapsuleIsRecordingNow = 480006,
        ErrorVideoCapsuleIsOnlyInformation = 480005,
        ErrorVideoCapsuleIs_BROKEN = 480004,
        ErrorVideoCapsuleIs_SUBSCRIBING = 480003,
        ErrorVideoCapsuleIsRestricted = 480002,
        ErrorVideoCapsuleCannotOpen = 480001,
        ErrorVideoCapsuleImporterUnknown = 480000,
        ErrorContentsAnalysisFailed = 470003,
        ErrorContentsReadFailed = 470002,
        ErrorContentsCannotOpen = 470001,
        ErrorContentsDownloaderUnknown = 470000,
        ErrorProjectManagerLoadHdDiscLocationCapacityFull = 460013,
        ErrorProjectManagerLoadHdDiscCannotCreateFolder = 460012,
        ErrorProjectManagerCannotDeleteUnknown = 460011,
        ErrorProjectManagerCannotDeletePresentLoadProject = 460010,
        ErrorProjectManagerLinkedDataNotFound = 460009,
        ErrorProjectManagerProjectDataWriteError = 460008,
        ErrorProjectManagerLocationCapacityFull = 460007,
        ErrorProjectManagerWriteAccessDenied = 460006,
        ErrorProjectManagerIllegalProjectDataFormat = 460005,
        ErrorProjectManagerProjectDataReadError = 460004,
        ErrorProjectManagerReadAccessDenied = 460003,
        ErrorProjectManagerLocationNotFound = 460002,
        ErrorProjectManagerInternalError = 460001,
        ErrorProjectManagerUnknown_Error = 460000,
        ErrorMenuManagerCannotSetFirstPlayMovie = 450002,
        ErrorMenuManagerNotSelected = 450001,
        ErrorMenuManagerUnknown = 450000,
        ErrorThemeManagerTooManyGreateMenuTitle = 440008,
        ErrorThemeManagerNoTExistDefaultTheme = 440007,
        ErrorThemeManagerGeneratedDefalutTheme = 440006,
        ErrorThemeManagerBrokenThemeData = 440005,
        ErrorThemeManagerNoTSelectedTheme = 440004,
        ErrorThemeManagerNoTSelectedCategory = 440003,
        ErrorThemeManagerNoTExistTheme = 440002,
        ErrorThemeManagerNoTExistCategory = 440001,
        ErrorThemeManagerUnknown = 440000,
        ErrorStillManagerStillIndexOutOfRange = 430001,
        ErrorStillManagerUnknown = 430000,
        ErrorMovieManagerCannotDivideMediaUnitTooShort = 420018,
        ErrorMovieManagerCannotCreateTitlerCutinfolder = 420017,
        ErrorMovieManagerCannotRestoreMismatchVideoSystem = 420016,
        ErrorMovieManagerCannotCombineMpeg1AndMpeg2 = 420015,
        ErrorMovieManagerResolutionMismatch = 420014,
        ErrorMovieManagerAspectRatioMismatch = 420013,
        ErrorMovieManagerFolderNotEmpty = 420012,
        ErrorMovieManagerCannotMoveCut = 420011,
        ErrorMovieManagerCannotCreateFolder = 420010,
        ErrorMovieManagerCannotEditLoadedFromDvd = 420009,
        ErrorMovieManagerPartOfCutIsLost = 420008,
        ErrorMovieManagerNeedRemoveTitler = 420007,
        ErrorMovieManagerCannotDivideTitlerCut = 420006,
        ErrorMovieManagerIllegalDividePosition = 420005,
        ErrorMovieManagerCutHasTitler = 420004,
        ErrorMovieManagerCannotCreateCut = 420003,
        ErrorMovieManagerCannotCreateCutInFolder = 420002,
        ErrorMovieManagerCreateCutIncompleted = 420001,
        ErrorMovieManagerUnknown = 420000,
        ErrorMediaTransCoderCopyProtected = 414003,
        ErrorMediaTransCoderStream = 414002,
        ErrorMediaTransCoderFormatNotSupported = 414001,
        ErrorMediaTransCoderUnknown = 414000,
        ErrorAnalogCapturingNotExist = 413013,
        ErrorAnalogCapturingFailedToConnectToGigaPocketServer = 413012,
        ErrorAnalogCapturingTimerWillStartFiveMinutesFromNow = 413011,
        ErrorAnalogCapturingDownloadFailed = 413010,
        ErrorAnalogCapturingDisabledLiveDoVaio = 413009,
        ErrorAnalogCapturingUnSettledAreaGp5_5 = 413008,
        ErrorAnalogCapturingUnSettledAreaGp5_0 = 413007,
        ErrorAnalogCapturingNowRecording = 413006,
        ErrorAnalogCapturingNoRecorded = 413005,
        ErrorAnalogCapturingScheduled = 413004,
        ErrorAnalogCapturingCopyProtected = 413003,
        ErrorAnalogCapturingInitializeFailedWarning = 413002,
        ErrorAnalogCapturingInitializeFailed = 413001,
        ErrorAnalogCapturingUnknown = 413000,
        ErrorVenusVideoSignalProhibited = 412006,
        ErrorVenusLiveTerminatedByServer = 412005,
        ErrorVenusTimeout = 412004,
        ErrorVenusContentWrongPassword = 412003,
        ErrorVenusContentCannotUnlockPassword = 412002,
        ErrorVenusContentRequestsPassword = 412001,
        ErrorVenusUnknown = 412000,
        ErrorVideoCapturingNtscAndPalMixed = 411013,
        ErrorVideoCapturingFrameTooManyDroppedDashVR = 411012,
        ErrorVideoCapturingDiskFull = 411011,
        ErrorVideoCapturingFrameTooManyDropped = 411010,
        ErrorVideoCapturingDeviceChanged = 411009,
        ErrorVideoCapturingStreamNotStarted = 411008,
        ErrorVideoCapturingStreamStopped = 411007,
        ErrorVideoCapturingUserAborted = 411006,
        ErrorVideoCapturingSystemSuspend = 411005,
        ErrorVideoCapturingDeviceRemoved = 411004,
        ErrorVideoCapturingFileExist = 411003,
        ErrorVideoCapturingCopyProtected = 411002,
        ErrorVideoCapturingOldDate = 411001,
        ErrorVideoCapturingUnknown = 411000,
        ErrorGetInformationDashVRGetDriveInformation = 346004,
        ErrorGetInformationDashVRVRFileWriterNotExist = 346003,
        ErrorGetInformationDashVRTimeout = 346002,
        ErrorGetInformationDashVREventAlreadyStarted = 346001,
        ErrorGetInformationDashVRInvalidMedia = 346000,
        ErrorAuthorScriptDashVRDeleteProgram = 345018,
        ErrorAuthorScriptDashVRGetTvSystem = 345017,
        ErrorAuthorScriptDashVROverProgramCount = 345016,
        ErrorAuthorScriptDashVRMismatchVideoSystem = 345015,
        ErrorAuthorScriptDashVRSetBurnPrepareParam = 345014,
        ErrorAuthorScriptDashVRFinishRecording = 345013,
        ErrorAuthorScriptDashVRStopRecording = 345012,
        ErrorAuthorScriptDashVRStartRecording = 345011,
        ErrorAuthorScriptDashVRWriting = 345010,
        ErrorAuthorScriptDashVRSetMetadata = 345009,
        ErrorAuthorScriptDashVRFinalize = 345008,
        ErrorAuthorScriptDashVRInitializeProjectDeviceNotReady = 345007,
        ErrorAuthorScriptDashVRInitializeProject = 345006,
        ErrorAuthorScriptDashVRGetController = 345005,
        ErrorAuthorScriptDashVRSelectDevice = 345004,
        ErrorAuthorScriptDashVRNoDevice = 345003,
        ErrorAuthorScriptDashVRDeviceUpdate = 345002,
        ErrorAuthorScriptDashVRInitializeAsManager = 345001,
        ErrorAuthorScriptDashVRUnknown = 345000,
        ErrorAuthorScriptUnknown = 340000,
        ErrorHDIMAGECREATOR_ErrorInSAME_SESSIONID = 339000,
        ErrorDvdDriveManagerErrorMediaIsBroken = 335002,
        ErrorDvdDriveManagerErrorPrimeSdkInitFailed = 335001,
        ErrorDvdDriveManagerErrorNotNeedFormat = 335000,
        /// <summary>
        /// At 331000 this writer code sits outside the 330000–330023 block used by the other DVD
        /// writer members.
        /// </summary>
        ErrorDvdWriterErrorInWritingButCouldRetry = 331000,
        ErrorDvdWriterDvdImageBuildingFailed = 330023,
        ErrorDvdWriterInAsProjectGeneration = 330022,
        ErrorDvdWriterInEnumeratingDrives = 330021,
        ErrorDvdWriterInFriting = 330020,
        ErrorDvdWriterInFormating = 330019,
        ErrorDvdWriterInEjecting = 330018,
        ErrorDvdWriterDriveIsBusy = 330017,
        ErrorDvdWriterDriveState = 330016,
        ErrorDvdWriterMediaTypeNotDvd = 330015,
        ErrorDvdWriterMediaIsBusy = 330014,
        ErrorDvdWriterMediaType = 330013,
        ErrorDvdWriterMediaAttribue = 330012,
        ErrorDvdWriterMediaState = 330011,
        ErrorDvdWriterMediaIsNotFormatable = 330010,
        ErrorDvdWriterMediaIsNotErasable = 330009,
        ErrorDvdWriterMediaIsFull = 330008,
        ErrorDvdWriterMediaTypeClosedDvdR = 330007,
        ErrorDvdWriterMediaNotFormatable = 330006,
        ErrorDvdWriterMediaNotWritable = 330005,
        ErrorDvdWriterMediaTypeDvdRWDataExist = 330004,
        ErrorDvdWriterNoMedia = 330003,
        ErrorDvdWriterNoDvdDrive = 330002,
        ErrorDvdWriterAuthorScriptInitializatioN = 330001,
        ErrorDvdWriterUnknown = 330000,
        ErrorDvdPreviewerNotInitialized = 320009,
        ErrorDvdPreviewerChangeWindowFailure = 320008,
        ErrorDvdPreviewerCursorFailure = 320007,
        ErrordvdPreviewerPreviewNotReady = 320006,
        ErrorDvdPreviewerPushButtonFailure = 320005,
        ErrorDvdPreviewerIdleTickFailue = 320004,
        ErrorDvdPreviewerStateAsErrorInWatching = 320003,
        ErrorDvdPreviewerStateStateGetFailure = 320002,
        ErrorDvdPreviewerPreviewGenerationFailure = 320001,
        ErrorDvdPreviewerUnknown = 320000,
        ErrorAsStructGeneratorCannotCreateAc3Timeline = 310001,
        ErrorAsStructGeneratorUnknown = 310000,
        ErrorMuseDvdRippingCprmProtected = 2650000,
        ErrorDvrMsImporterParentalRatingBlocked = 260013,
        ErrorDvrMsImporterCannotTranscode = 260012,
        ErrorDvrMsImporterIncorrectRight = 260011,
        ErrorDvrMsImporterOperationNotContinue = 260010,
        ErrorDvrMsImporterDecoderNotExist = 260009,
        ErrorDvrMsImporterBadEnvironment = 260008,
        ErrorDvrMsImporterNotImpl = 260007,
        ErrorDvrMsImporterNotSupportFormat = 260006,
        ErrorDvrMsImporterOutOfMemory = 260005,
        ErrorDvrMsImporterFileCannotOpen = 260004,
        ErrorDvrMsImporterFileNotExist = 260003,
        ErrorDvrMsImporterTransCoderNotExist = 260002,
        Err0rDvrMsImporterInvalidParam = 260001,
        ErrorDvrMsImporterUnknown = 260000,
        ErrorMoviePlayerPreviewAbort = 240003,
        ErrorMoviePlayerPreviewMemory = 240002,
        ErrorMoviePlayerPreviewEnd = 240001,
        ErrorMoviePlayerPreviewUnknown = 240000,
        ErrorBurningMediaNotWritableDvdDashVR = 120105,
        ErrorBurningMediaDataExistDvdDashVRDvdRam = 120104,
        ErrorBurningMediaDataExistDvdDashVR = 120103,
        ErrorBurningCapturingNotDirectCaptureDvdDashVR = 120102,
        ErrorBurningCamNotDvDvdDashVR = 120101,
        ErrorBurningDvdDashvrUnknown = 120100,
        ErrorBurningNoEnoughCapacity = 120018,
        ErrorBurningWastefulCapacity = 120017,
        ErrorBurningImpossibleFitToDiscDl = 120016,
        ErrorBurningDlAndStill = 120015,
        ErrorBurningOmakaseDvdDiscFull = 120014,
        ErrorBurningNoStill = 120013,
        ErrorBurningTooManyStills = 120012,
        ErrorBurningRecordTimeTooLong = 120011,
        ErrorBurningBlankTape = 120010,
        ErrorBurningCleaningTape = 120009,
        ErrorBurningNoContents = 120008,
        ErrorBurningMediaNotWritable = 120007,
        ErrorBurningMediaDataExist = 120006,
        ErrorBurningMediaNotInserted = 120005,
        ErrorBurningNoDvdWritableDrive = 120004,
        ErrorBurningImpossibleFitToDisc = 120003,
        ErrorBurningDvdDiscFull = 120002,
        ErrorBurningInsufficientHdd = 120001,
        ErrorBurningUnknown = 120000,
        ErrorCommonFileConversion = 10006,
        ErrorCommonIllegalThreadState = 10005,
        ErrorCommonIllegalMethodState = 10004,
        ErrorCommonNullPointer = 10003,
        ErrorCommonNoSuchElement = 10002,
        ErrorCommonIllegalArgument = 10001,
        ErrorCommonUnknown = 10000,
        ErrorSystemApi = 9999,
        ErrorSystemLibraryNotExist = 8,
        ErrorSystemOutOfMemory = 7,
        ErrorSystemDiskFull = 6,
        ErrorSystemFileWrite = 5,
        ErrorSystemFileRead = 4,
        ErrorSystemFileOpen = 3,
        ErrorSystemDiskIO = 2,
        ErrorSystemUnknown = 1,
        LeonidsErrorSuccess = 0,
    }

    /// <summary>
    /// Closed is 0, so an unset serverStatus reads as closed.
    /// </summary>
    public enum serverStatus
    {
        serverStatusProtected = 2,
        serverStatusDisConnect = 1,
        serverStatusClosed = 0,
    }

    /// <summary>
    /// Values 0–8 cover content, listing and copy progress, 9 and 10 are destination errors, and 20
    /// stands apart. default(UPDATEINFOTYPE) is ContentsDelete.
    /// </summary>
    public enum UPDATEINFOTYPE
    {
        DLNA_DestPathNotExit = 20,
        Error_NAS_ReadOnly = 10,
        Error_NoDestination = 9,
        FileLenError = 8,
        FreeSpaceError = 7,
        CopyFinish = 6,
        CopyError = 5,
        CopyProgress = 4,
        GetListFinish = 3,
        GetListError = 2,
        ContentsUpdate = 1,
        ContentsDelete = 0,
    }

    /// <summary>
    /// Copying this struct copies fileList only as a reference, so every copy shares and mutates
    /// the same ArrayList.
    /// </summary>
    public struct InitInfo
    {
        public String sourceDrive;
        public String destDir;
        public bool removeImportedContents;
        public bool leaveContentsWhenCancel;
        public bool notduplicates;
        public System.Collections.ArrayList fileList;
        public bool importpicture;
    }

    /// <summary>
    /// Free space is held as an unsigned 64-bit count, so it cannot be negative.
    /// </summary>
    public struct DestDriveInfo
    {
        public UInt64 RemainSpace;
        public String path;
    }

    /// <summary>
    /// Keeps the totals for all files and for the filtered subset side by side, each as an unsigned
    /// 64-bit count and size, together with the drive's camera type.
    /// </summary>
    public struct DriveContentsInfo
    {
        public String drive;
        public UInt64 fileCounts;
        public UInt64 fileTotalSize;
        public UInt64 filteredFileCounts;
        public UInt64 filteredTotalSize;
        public CameraType cameraType;
        public String dirveVolumn;
    }

    public enum serverStatusEffect
    {
        serverStatusUnActive = 1,
        serverStatusActive = 0,
    }

    public enum camcorderMode
    {
        camcorderModeCamera = 2,
        camcorderModeVtr = 1,
        camcorderModeUnknown = 0,
    }

    public enum tapeInfo
    {
        tapeInfoCleaning = 3,
        tapeInfoExist = 2,
        tapeInfoNotExist = 1,
        tapeInfoUnknown = 0,
    }

    public enum videoDeviceHdvMode
    {
        videoDeviceHdvModeDvConvOn = 6,
        videoDeviceHdvModeDvConvOff = 5,
        videoDeviceHdvModeHdvConvOn = 4,
        videoDeviceHdvModeHdvConvOff = 3,
        videoDeviceHdvModeAutoConvOn = 2,
        videoDeviceHdvModeAutoConvOff = 1,
        videoDeviceHdvModeUnknown = 0,
    }

    /// <summary>
    /// Each member is a distinct power of two from 1 to 64, so capabilities combine with bitwise
    /// OR. For example, Mpeg2Capture | DvAviCapture is 1 | 4 = 5. The enum has no [Flags]
    /// attribute, so ToString on 5 prints "5" rather than the member names.
    /// </summary>
    public enum VideoDeviceCaps
    {
        VideoDeviceCapsReadMic = 64,
        VideoDeviceCapsHdvVcr = 32,
        VideoDeviceCapsStepMove = 16,
        VideoDeviceCapsBatchCapture = 8,
        VideoDeviceCapsDvAviCapture = 4,
        VideoDeviceCapsMpeg2tdCapture = 2,
        VideoDeviceCapsMpeg2Capture = 1,
    }

    public struct folderProp
    {
        public String folderId;
        public String folderName;
    }

    public enum deviceEvent
    {
        deviceDeleted = 1,
        deviceArrival = 0,
    }

    /// <summary>
    /// Values run from 0 to 10. discTypeCount is 9 and sits between HddCam (8) and HddCamNoSupport
    /// (10).
    /// </summary>
    public enum dvdDiscType
    {
        discTypeHddCamNoSupport = 10,
        discTypeCount = 9,
        discTypeHddCam = 8,
        discTypeHdDisc = 7,
        discTypeDvdBDMV = 6,
        discTypeDvdBDAV = 5,
        discTypeDvdAVCHD = 4,
        discTypeDvdPlusVr = 3,
        discTypeDvdDashVr = 2,
        discTypeDvd_Video = 1,
        discTypeUnknown = 0,
    }

    /// <summary>
    /// Used by DriveContentsInfo.cameraType; 0 is CT_UNSUPPORT, so an unset field reads as
    /// unsupported.
    /// </summary>
    public enum CameraType
    {
        CT_NORMAL = 2,
        CT_WIA = 1,
        CT_UNSUPPORT = 0,
    }

    /// <summary>
    /// Passed as the first argument to DiscEventObserverRef.Update. Values 1–9 are list and copy
    /// steps, 10–14 are UI steps, 15–21 are follow-up and naming events, 50–52 are power events,
    /// and 79–81 are destination errors.
    /// </summary>
    public enum discEventCode
    {
        DiscUpdateDestinationLost = 81,
        DiscUpdateNASReadOnly = 80,
        DiscUpdateCannotDelFile = 79,
        DiscUpdatePowerResume = 52,
        DiscUpdatePowerProgram = 51,
        DiscUpdatePowerCurrent = 50,
        DiscUpdate_NotExistDestinationPath = 21,
        DiscUpdate_ChangeDestName = 20,
        DiscUpdate_TooLongName = 19,
        DiscUpdateDiskFull = 18,
        DiscUpdateCreateThumb = 17,
        DiscUpdatePlayNext = 16,
        DiscUpdateImportNext = 15,
        DiscUpdate_UICopyCancel = 14,
        DiscUpdateUICopyComplete = 13,
        DiscUpdateUICopyProgress = 12,
        DiscUpdateUICopyStart = 11,
        DiscUpdateUIGetContent = 10,
        DiscUpdateCopyFinish = 9,
        DiscUpdateCopyError = 8,
        DiscUpdateCopyProgress = 7,
        DiscUpdateCopyStart = 6,
        DiscUpdateGetListComplete = 5,
        DiscUpdateGetListFinish = 4,
        DiscUpdateGetListError = 3,
        DiscUpdateGetListProgress = 2,
        DiscUpdateGetListStart = 1,
        DiscUpdateUnknown = 0,
    }

    /// <summary>
    /// Sizes, dates and durations are all held as strings, so any arithmetic on them needs parsing
    /// first; only index is numeric.
    /// </summary>
    public struct fileProp
    {
        public String objID;
        public String objectSpecID;
        public String objectName;
        public String referenceObjectID;
        public String referenceDateTime;
        public String registeredDateTime;
        public String createdDateTime;
        public String fileName;
        public String size;
        public String coverArt;
        public String coverArtProtocolInfo;
        public String passwordProtection;
        public String StartDateTime;
        public String EndDateTime;
        public String StartMargin;
        public String StopMargin;
        public String Duration;
        public String UpdatedDateTime;
        public String parentFolder;
        public String Format;
        public int index;
    };

    public struct serverProp
    {
        public String serverID;
        public String serverName;
        public String mediaServerStatus;
        public String svrActiveStatus;
    }

    /// <summary>
    /// Delivered on its own by the IDLNACallbackRef.OnContentChange(serverNotify) overload.
    /// </summary>
    public struct serverNotify
    {
        public String subRootID;
        public String specID;
        public String changeType;
        public String region;
        public String svrName;
        public String svrType;
    }

    public enum folderType
    {
        folderTypePhoto = 1,
        folderTypeVideo = 0,
    }

    /// <summary>
    /// Values 1–10 reuse the dvdDiscType numbers under shorter names, and 11 and 12 are added. No
    /// member is 0, so default(deviceType) has no name.
    /// </summary>
    public enum deviceType
    {
        Count = 9,
        checkIlink = 12,
        checkDcf = 11,
        HddNoSupport = 10,
        HddCam = 8,
        HdDisc = 7,
        DvdBDMV = 6,
        DvdBDAV = 5,
        DvdAVCHD = 4,
        DvdPlusVr = 3,
        DvdDashVr = 2,
        Dvd_Video = 1,
    }

    public enum stopProgram
    {
        stopProgram = 1,
        stopCurrent = 0,
    }

    public enum TunerVideoSystem
    {
        TunerVideoSystemPal = 2,
        TunerVideoSystemNtsc = 1,
        TunerVideoSystemUnknown = 0,
    }

    /// <summary>
    /// onSetting is 0, so an unset powerStatus reads as onSetting rather than none.
    /// </summary>
    public enum powerStatus
    {
        none = 3,
        fileImporting = 2,
        videoOnPlaying = 1,
        onSetting = 0,
    }

    public struct recordSection
    {
        public String recordingDateTime;
        public String fileName;
    }

    /// <summary>
    /// Unlike fileProp, size here is a UInt64; the date and margin fields stay strings.
    /// </summary>
    public struct propertyDL
    {
        public String fileName;
        public String URL;
        public String DestinationPath;
        public String ObjectID;
        public UInt64 size;
        public String pszPassword;
        public bool fWriteOnce;
        public String StartDateTime;
        public String EndDateTime;
        public String StartMargin;
        public String StopMargin;
        public String referenceDateTime;
    }

    public struct hddStillInfo
    {
        public String caption_title;
        public String photo_date_time;
        public String source;
    }

    /// <summary>
    /// The two ArrayList fields are references, so copies of this struct share the same lists;
    /// duration is a long and width an int.
    /// </summary>
    public struct hddVideoContentInfo
    {
        public System.Collections.ArrayList filePaths;
        public System.Collections.ArrayList splitInfos;
        public long duration;
        public String recordingDateTime;
        public videoSystem videoFormat;
        public bool isMpeg2psOrAvchd;
        public bool isAVCHD;
        public int width;
    }

    /// <summary>
    /// A single Update call carries the event code together with file names, item counters,
    /// progress values and file details, so one call can describe both the step and where it
    /// stands.
    /// </summary>
    public interface DiscEventObserverRef
    {
        void Update(discEventCode eventCode, String fileName, String ThumbName, int currentNo, int TotalNum, int progress, int totalProgress, int remainTime, String DestFileName, CopyFileInfo fileInfo);
    }

    public interface IDeviceObserverRef
    {
        void UpdateDeviceInfo(deviceEvent devent, String drive, String driveWithLabel);
    }

    /// <summary>
    /// The ten overloads are picked at compile time from the argument types. For example,
    /// (UPDATEINFOTYPE, UInt32) reaches the remaining-time handler, while (UPDATEINFOTYPE, UInt32,
    /// UInt32, UInt32, int) reaches the progress handler, so a change to an argument type can
    /// silently route a call to a different overload.
    /// </summary>
    public interface IDLNACallbackRef
    {
        void OnContentChange(UPDATEINFOTYPE errorcode, String[,] folderList);
        void OnContentChange(UPDATEINFOTYPE errorcode, ValueType[] svrList);
        void OnContentChange(serverNotify errorcode);
        void OnContentChange(UPDATEINFOTYPE errorcode, UInt32 Remaintime);
        void OnContentChange(stopProgram errorCode);
        void OnContentChange(UPDATEINFOTYPE errorcode, System.Collections.ArrayList propList);
        void OnContentChange(UPDATEINFOTYPE errorcode, int index, String thumbnailPath);
        void OnContentChange(serverStatusEffect errorcode, String name);
        void OnContentChange(serverStatus errorcode, UInt32 num, UInt32 percent);
        void OnContentChange(UPDATEINFOTYPE errorcode, UInt32 num, UInt32 percent, UInt32 remaintime, int totalPercent);
    }

    /// <summary>
    /// As with IDLNACallbackRef, the six overloads are chosen by the static types of the arguments;
    /// the ERRORTYPE argument comes last in each overload that takes one.
    /// </summary>
    public interface IDCFCallback
    {
        void OnNotifyStatus(stopProgram status);
        void OnNotifyStatus(UPDATEINFOTYPE type, ProgressInTime percentage, ERRORTYPE error);
        void OnNotifyStatus(UPDATEINFOTYPE type, ERRORTYPE error);
        void OnNotifyStatus(UPDATEINFOTYPE type, ProgressInfo progressInfo);
        void OnNotifyStatus(UPDATEINFOTYPE type, String fileName, ERRORTYPE error);
        void OnNotifyStatus(UPDATEINFOTYPE type, CopyFileInfo fileInfo, ERRORTYPE error);
    }

    /// <summary>
    /// An in/out pair of long values bounding one section.
    /// </summary>
    public struct splitInfo
    {
        public long inTime;
        public long outTime;
    }

    /// <summary>
    /// Notifications raised during analog capture, covering completion, tick time, scheduling,
    /// disk-full, failure codes and copy-protection changes.
    /// </summary>
    public interface IAnalogCallbackRef
    {
        void CapturingCompleted();
        void WritingTickTime(UInt32 tickTime);
        void NotifyAnalogCapturingScheduled();
        void NotifyAnalogCapturingExistMceUIExe();
        void NotifyAnalogCapturingDiskIsFull();
        void NotifyStopProgram(stopProgram method);
        void NotifyCapturingFailed(int errorcode);
        /// <summary>
        /// Single-byte bool, matching the other U1 parameters in this file.
        /// </summary>
        void NotifyCopyProtectChanged([MarshalAs(UnmanagedType.U1)] bool bChange);
        void NotifyTunerReleased();
        void NotifyNASReadOnly();
    }
    #endregion

    #region "vzIFCommandStructures2.h"
    #region "ILinkCallbackRef.h"
    /// <summary>
    /// Notifications from the device link, covering state and play-site changes, tape scan
    /// completion, and events while capture files are created, split and closed.
    /// </summary>
    public interface ILinkCallbackRef
    {
        void DeviceStateChanged(int devicestate);
        void PlaySiteChanged(String playsite);
        /// <summary>
        /// Single-byte bool marshalling.
        /// </summary>
        void ScanTapeComplete([MarshalAs(UnmanagedType.U1)] bool IsComplete);
        void onCloseCaptureFileComplete(CopyFileInfo info);
        /// <summary>
        /// Dropped-frame and file counts arrive as unsigned 32-bit values, so they are never
        /// negative.
        /// </summary>
        void onNotifyDroppedFrames( UInt32 DroppedFrames );
        void onNotifyFileCount( UInt32 FileCount );
        void onNotifyCreateCaptureFile(String fileName);
        void onNotifyCaptureStartTime();
        void onNotifyCaptureSplit();
    }
    #endregion
    #endregion
    #endregion
}
