using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using System.Windows;
using System.Drawing;


namespace Lorvotro.BlackBox
{
    #region Setup structure

    /// <summary>
    /// The values in these enums are the raw numbers stored in the device's configuration fields.
    /// Changing any of them changes what is written to and read from the device.
    /// </summary>
    public enum RecordingMode
    {
        REC_INFINITE_EVENT = 0,
        REC_EVENT = 1
    };

    public enum RecVidResolution
    {
        RES_VGA = 1,
        RES_D1 = 2,
        RES_HD = 3
    };

    /// <summary>
    /// Each value is a length in seconds: 30, 60 or 120.
    /// </summary>
    public enum InfiniteRecTime
    {
        RECTIME_HALFMIN = 30,
        RECTIME_MIN = 60,
        RECTIME_TWOMIN = 120
    };

    public enum VideoQuality
    {
        VID_QUAL_LOW = 4,
        VID_QUAL_MID = 6,
        VID_QUAL_HIGH = 8
    };

    public enum GsensorSensitivity
    {
        GSENSOR_SENS_LOW = 0,
        GSENSOR_SENS_MID = 1,
        GSENSOR_SENS_HIGH = 2
    };

    public enum ModeChange
    {
        MODE_CHANGE_MANUAL = 0,
        MODE_CHANGE_AUTO = 1
    };

    /// <summary>
    /// The numeric values do not follow the level order: level 1 is 3 and level 5 is 1. Do not
    /// compare or sort levels by their value.
    /// </summary>
    public enum MotionSensitivity
    {
        MOTION_SENS_1 = 3,
        MOTION_SENS_2 = 4,
        MOTION_SENS_3 = 2,
        MOTION_SENS_4 = 5,
        MOTION_SENS_5 = 1
    }

    public enum ApplyTime
    {
        TIME_APPLY_NO = 0,
        TIME_APPLY_YES = 1
    };

    public enum LedOn
    {
        LED_OFF = 0,
        LED_ON = 1,
    };

    public enum VolumeSize
    {
        VOL_SIZE_0 = 0,
        VOL_SIZE_1 = 1,
        VOL_SIZE_2 = 2,
        VOL_SIZE_3 = 3,
    }
    /// <summary>
    /// Zero means on here, which is the reverse of LedOn and ApplyTime.
    /// </summary>
    public enum FileOverWrite
    {
        OVERWRITE_ON = 0,
        OVERWRITE_OFF = 1
    }

    /// <summary>
    /// Zero means on.
    /// </summary>
    public enum Power
    {
        POWER_ON = 0
        , POWER_OFF = 1
    }

    /// <summary>
    /// The numbers are positions in the device's zone list, not UTC offsets. Inserting an entry
    /// shifts every later stored value.
    /// </summary>
    public enum TimeZone
    {
        TimeZone_MIDWAY = 0
        , TimeZone_HONOLULU = 1
        , TimeZone_ANCHORAGE = 2
        , TimeZone_LA = 3
        , TimeZone_PHOENIX = 4
        , TimeZone_COSTARICA = 5
        , TimeZone_BOGOTA = 6
        , TimeZone_CARACAS = 7
        , TimeZone_BARBADOS = 8
        , TimeZone_SAINTJOHN = 9
        , TimeZone_SOUTHGEORGIA = 10
        , TimeZone_AZORES = 11
        , TimeZone_CASABLANCA = 12
        , TimeZone_AMSTERDAM = 13
        , TimeZone_WINDHOEK = 14
        , TimeZone_BAGHDAD = 15
        , TimeZone_TEHERAN = 16
        , TimeZone_BAKU = 17
        , TimeZone_KABUL = 18
        , TimeZone_KARACHI = 19
        , TimeZone_CALCUTTA = 20
        , TimeZone_KATHMANDU = 21
        , TimeZone_ALMATY = 22
        , TimeZone_YANGON = 23
        , TimeZone_KRASNOYARSK = 24
        , TimeZone_BEIJING = 25
        , TimeZone_Seoul = 26
        , TimeZone_DARWIN = 27
        , TimeZone_BRISBANE = 28
        , TimeZone_ADELAIDE = 29
        , TimeZone_HOBART = 30
        , TimeZone_MAJURO = 31
        , TimeZone_AUCKLAND = 32
    }

    /// <summary>
    /// Zero means yes, the reverse of ApplyTime.
    /// </summary>
    public enum SummerTime
    {
        SummerTime_Yes = 0,
        SummerTime_No = 1
    }

    public enum TVout
    {
        TVPal = 0,
        TVNTSC = 1
    }

    #region Setup structure  ;;2016.07.15  i60 Black Structure

    /// <summary>
    /// Fixed at 164 bytes. The fields add up exactly: 48 bytes of names, then 24 (recording mode
    /// through video quality, including two ushorts), 20 for the time, and 92 for the rest. Adding
    /// a field without raising Size breaks the layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 164)]
    [Serializable]
    public struct BBoxConfig
    {
        /// <summary>
        /// Each of these byte arrays must be exactly 16 long when marshalled. A shorter or longer
        /// array fails or is cut.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] bName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] bSerial;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] bFWVersion;
        public uint nRecordingMode;
        public uint nRecVidResolution;
        /// <summary>
        /// Two 2-byte fields together keep the next uint on a 4-byte boundary. Removing one would
        /// shift every later field.
        /// </summary>
        public ushort nInfiniteRecTime;
        public ushort nInfiniteRecTime_Tmp;
        public uint nVideoQuality;
        public uint nGsensorSensitivity;
        public uint nModeChange;
        public uint uTimeMin; public uint uTimeHour; public uint uTimeDay; public uint uTimeMonth; public uint uTimeYear;
        public uint nApplyTime; public uint nLedOn;
        public uint uDrivingFPS; public uint uParkingFPS;
        public uint nInVolume; public uint nOutVolume;
        public uint nVideoBrightness; public uint nVideoContrast; public uint nVideoColor;
        public uint nMotionSensitivity; public uint nFileOverWrite;

        public uint Movie_ratio;
        public uint Motion_ratio;
        public uint Event_ratio;

        public uint nPower;

        public uint nTimeZone;
        public uint nSummerTime;
        public uint nTVOut;
    }

    #region i12
    /// <summary>
    /// Pack = 1, so there is no hidden padding. Seven 4-byte fields plus a 12-byte PAD make 40
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct BP90A_CAMERA_CONFIG
    {
        public uint nVideoResolution; //< 비디오 해상도 *  @ref Ui_camera_video_resolution
        public uint nVideoQuality; //< 비디오 화질 * @ref Ui_camera_video_quality
        public uint nVideoFrameRate;   //< 비디오 프레임 * @ref Ui_camera_video_frame
        public uint nCameraRotate; //< CAMERA 회전  * @ref Ui_camera_video_rotate
        public int nBrightness; //< 밝기 : -4~ 4
        public int nContrast;   //< 대비 : -4 ~ 4
        public int nSharpness;  //< 선명도 :  -4~ 4

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public uint[] PAD;
    };

    /// <summary>
    /// Mirrors the device file byte for byte with Pack = 1. The checksum is the last field, so
    /// anything inserted before it moves the checksum offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct BP90A_UI_CONFIG_INFO
    {
        /// <summary>
        /// This is 64 bytes and comes first, so the model name is at offset 0 of the file.
        /// </summary>
        public BP90A_DEV_INFO dev_info; ///< 다른 프로그램 동작시, 이를 기준으로 파일일치여부 및 프로토콜이 맞는지 확인
        /// <summary>
        /// The array must hold exactly 5 entries, 5 × 40 = 200 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public BP90A_CAMERA_CONFIG[] camera_config; ///< 카메라 설정값

        public uint nStatus_Parking; ///< 주차모드 설정 O /X * @sa UI_SET_PARKING
        public uint nStatus_Mic;     //< Mic설정 O /X * @sa UI_SET_MIC
        public uint nStatus_Pip;     //< Pip모드 설정 O /X * @sa UI_SET_PIP
        public uint nStatus_Speaker_Onoff;   //< Sound Onoff  * @sa UI_SET_SOUND 
        public uint nStatus_Voltage;     //< 전압 설정: 12,24* @sa UI_SET_VOLTAGE
        public uint nStatus_Lcdtime;     //< LCD ON/OFF시간*  @sa UI_SET_LCDTIME
        public uint nStatus_Tvout;    //< TV out   * @sa UI_SET_TVOUT
        public uint nStatus_daylight;  //< Day Light  * @sa UI_SET_DAYLIGHT
        public uint nStatus_wifi;    //< WiFi 설정   * @sa UI_SET_WIFI
        public uint nStatus_Speaker_Volume;  //< Speak Volume * @sa UI_SET_SOUND_VOLUME
        public uint nStatus_Mic_Volume;  //< Mic Volume   * @sa UI_SET_MIC_VOLUME
        public uint nStatus_UseOSD;  //< OSD Use :
        public uint nStatus_UseLED;  //< LED Use   * @sa UI_SET_LED
        public uint nStatus_UseEventMode;     //< Event  버튼 설정 * @sa UI_SET_EVENT
        public uint nStatus_FrontCameraQuility;  //< 전면 촬영영상 화질  * @sa UI_SET_CAMERA_QUALITY
        public uint nStatus_BackCameraQuility;   //< 후면 촬영영상 화질  * @sa UI_SET_CAMERA_QUALITY
        public uint nStatus_StoreTime;   //< 저장시간      * @sa UI_SET_STORETIME
        public uint nStatus_UseDualChannel;  //< 듀얼채널      * @sa UI_SET_DUALCHANNEL
        public uint nStatus_AutoParkingMode;  //< Auto/Event Shock
        public uint nStatus_MotionSensitive;  //< 모션 센서 민감도 * @sa UI_SET_MOTION
        public uint nStatus_ImpactSensitive_driving;  //< 주행시 충격 민감도* @sa UI_SET_IMPACT_DRV
        public uint nStatus_ImpactSensitive_parking;  //< 주차시 충격 민감도* @sa UI_SET_IMPACT_PRK
        public uint nStatus_IsDST;   //< 서머 타임
        /// <summary>
        /// Signed, unlike most fields, so negative zone indices can be stored.
        /// </summary>
        public int nTimeZone; //< Time Zone (Kabul 등 )* @sa UI_SET_TIMEZONE
        /// <summary>
        /// Signed, with a valid range of -20 to +20; Y below has the same range.
        /// </summary>
        public int nValue_Calibration_X;  //< X기울어짐 + - 조절 //< -20 ~ +20    * @sa UI_SET_CAMERA_CALIBRATION
        public int nValue_Calibration_Y;  //< Y기울어짐 + - 조절 //< -20 ~ +20    * @sa UI_SET_CAMERA_CALIBRATION

        public uint nInfinityOverwrite;  //< 무한 기록 (덮어씌우기) 용량   * @sa UI_SET_INFINITY_OVERWRITE
        public uint nAutoEvtOverwrite;   //< Auto Event 덮어쓰기 용량   * @sa UI_SET_EVT_OVERWRITE
        public uint nManualEvtOverwrite; //< Manual Event 덮어쓰기.     * @sa UI_SET_EVT_OVERWRITE
        public uint nParkEvtOverwrite;   //< Park Event 덮어쓰기      * @sa UI_SET_EVT_OVERWRITE
        public uint nAccelerStat;     //< 가속도     * @sa UI_SET_AUTO_MAX_ACC_AUTO
        public uint nForceFormat;     //< 포메팅      * @sa UI_SET_TFORMATING
        public uint nAutoEventRatio;     //< Auto Event 구조 비율* @sa UI_SET_EVENT_RATIO
        public uint nManualEventRatio;   //< Manual Event 구조 비율* @sa UI_SET_EVENT_RATIO
        public uint nParkEventRatio;     //< Park Event  구조 비율* @sa UI_SET_EVENT_RATIO
        public uint nCutoff;  //< Cutoff 시간   * @sa UI_SET_CUTOFF
        public uint nLcdBrightness;      //< Lcd 밝기     *@sa UI_SET_LCD_BRIGHTNESS
        public uint nTvOut;     //< Tv-out  * @sa UI_SET_TVOUT_SIZE
        public uint nScreenSaver;     //< screen size  * @sa UI_SET_SCREEN_SIZE_SAVER
        public uint nTempProtect;     //< 온도 제어        * @sa UI_SET_INTERNAL_TEMPERATURE_PROTECT
        public uint nPmEvtDetec;     //< 주차보안 모드 이벤트* @sa UI_SET_PARKING_BOM_EVT_DETEC
        public uint nContinousSec;     //< 연속 주차 모드활성 시간(연속 녹화시간) * @sa UI_SET_PARKING_MODE_SECURITY

        public uint nUseAcc;       //< Acc 전선 차량 연결 * @sa UI_SET_USE_ACC
        public uint nUserSetTime;     //< 사용자 사간 설정 여부   * @sa UI_SET_USER_SETVIEWERTIME_FLAG
        public uint nforceTimeSetting;      //< 사용자 시간 설정 강제적용 여부 * @sa UI_SET_USER_FORCE_SETVIEWERTIME_FLAG

        public BP90A_GPS_CONFIG_INFO gps_speed_info; //< GPS 키미터표시단위, 차량경고단위  * @sa BP90A_GPS_CONFIG_INFO
        public uint nStatus_cutoff_time;             //< 컷오프  시간 저장
        public uint nStatus_viewer_time_apply;       //< 사용자가 입력한 시간을 보안설정에 서 강제 적용 여부  * @sa BP90A_PC_VIEWER_TIME      * @sa UI_VIEWER_TIME_APPLY_NUM
        public BP90A_PC_VIEWER_TIME pc_viewer_time; //< 사용자 시간  * @sa BP90A_PC_VIEWER_TIME
        public BP90A_ADAS_INFO adas_info;
        /// <summary>
        /// 1910 uints, which is 7640 bytes, reserved ahead of the checksum. The array must be
        /// exactly this long when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1910)]
        public uint[] PAD;
        public uint nChecksumValue; ///< 체크섬 해당 파일에 이상있나 체크
    }

    //! @brief BP90A에서 사용하는 기본 정보
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct BP90A_DEV_INFO
    {
        /// <summary>
        /// A 32-byte name, the same width the setup dialog reads from the start of setup.cfg.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] MODEL_NAME;    //< 모델명
        /// <summary>
        /// After the 32-byte name come four uints (16 bytes) and a 16-byte PAD, for 64 bytes in
        /// all.
        /// </summary>
        public uint VERSION_MAJOR;
        public uint VERSION_MINOR1;
        public uint VERSION_MINOR2;
        public uint nLanguage; // 0 : 한글, 1 : English, 2 : 텐진, 3 : 일본
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public uint[] PAD;
    };

    //! @brief 사용자 시간
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct BP90A_PC_VIEWER_TIME
    {
        /// <summary>
        /// Six uints plus a 16-byte PAD make 40 bytes.
        /// </summary>
        public uint v_sec;    //< 초
        public uint v_min;    //< 분
        public uint v_hour;    //< 시
        public uint v_day;    //< 일
        public uint v_month;    //< 월
        public uint v_year;    //< 년

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public uint[] PAD;
    };

    //! @brief GPS 속도 표시 설정
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct BP90A_GPS_CONFIG_INFO
    {
        /// <summary>
        /// Two uints plus an 8-byte PAD make 16 bytes.
        /// </summary>
        public uint nSpeedDisplayUnit;    //< 속도 표시 단위 : km, mile
        public uint nSpeedWarningUnit;    //< 차량 속도 경고 단위

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public uint[] PAD;
    };

    //! @brief ADAS 정보
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct BP90A_ADAS_INFO
    {
        /// <summary>
        /// Reserved: a 40-byte PAD.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public uint[] PAD;
    };

    #endregion

    #region i7
    /// <summary>
    /// Same 40-byte layout as BP90A_CAMERA_CONFIG; any change must be made to both.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct FXAIR_CAMERA_CONFIG
    {
        public uint nVideoResolution; //< 비디오 해상도 *  @ref Ui_camera_video_resolution
        public uint nVideoQuality; //< 비디오 화질 * @ref Ui_camera_video_quality
        public uint nVideoFrameRate;   //< 비디오 프레임 * @ref Ui_camera_video_frame
        public uint nCameraRotate; //< CAMERA 회전  * @ref Ui_camera_video_rotate
        public int nBrightness; //< 밝기 : -4~ 4
        public int nContrast;   //< 대비 : -4 ~ 4
        public int nSharpness;  //< 선명도 :  -4~ 4

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public uint[] PAD;
    };

    /// <summary>
    /// Field-for-field the same layout as BP90A_UI_CONFIG_INFO, built from the FXAIR nested types.
    /// Keep the two in step.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct FXAIR_UI_CONFIG_INFO
    {
        public FXAIR_DEV_INFO dev_info; ///< 다른 프로그램 동작시, 이를 기준으로 파일일치여부 및 프로토콜이 맞는지 확인
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public FXAIR_CAMERA_CONFIG[] camera_config; ///< 카메라 설정값

        public uint nStatus_Parking; ///< 주차모드 설정 O /X * @sa UI_SET_PARKING
        public uint nStatus_Mic;     //< Mic설정 O /X * @sa UI_SET_MIC
        public uint nStatus_Pip;     //< Pip모드 설정 O /X * @sa UI_SET_PIP
        public uint nStatus_Speaker_Onoff;   //< Sound Onoff  * @sa UI_SET_SOUND 
        public uint nStatus_Voltage;     //< 전압 설정: 12,24* @sa UI_SET_VOLTAGE
        public uint nStatus_Lcdtime;     //< LCD ON/OFF시간*  @sa UI_SET_LCDTIME
        public uint nStatus_Tvout;    //< TV out   * @sa UI_SET_TVOUT
        public uint nStatus_daylight;  //< Day Light  * @sa UI_SET_DAYLIGHT
        public uint nStatus_wifi;    //< WiFi 설정   * @sa UI_SET_WIFI
        public uint nStatus_Speaker_Volume;  //< Speak Volume * @sa UI_SET_SOUND_VOLUME
        public uint nStatus_Mic_Volume;  //< Mic Volume   * @sa UI_SET_MIC_VOLUME
        public uint nStatus_UseOSD;  //< OSD Use :
        public uint nStatus_UseLED;  //< LED Use   * @sa UI_SET_LED
        public uint nStatus_UseEventMode;     //< Event  버튼 설정 * @sa UI_SET_EVENT
        public uint nStatus_FrontCameraQuility;  //< 전면 촬영영상 화질  * @sa UI_SET_CAMERA_QUALITY
        public uint nStatus_BackCameraQuility;   //< 후면 촬영영상 화질  * @sa UI_SET_CAMERA_QUALITY
        public uint nStatus_StoreTime;   //< 저장시간      * @sa UI_SET_STORETIME
        public uint nStatus_UseDualChannel;  //< 듀얼채널      * @sa UI_SET_DUALCHANNEL
        public uint nStatus_AutoParkingMode;  //< Auto/Event Shock
        public uint nStatus_MotionSensitive;  //< 모션 센서 민감도 * @sa UI_SET_MOTION
        public uint nStatus_ImpactSensitive_driving;  //< 주행시 충격 민감도* @sa UI_SET_IMPACT_DRV
        public uint nStatus_ImpactSensitive_parking;  //< 주차시 충격 민감도* @sa UI_SET_IMPACT_PRK
        public uint nStatus_IsDST;   //< 서머 타임
        public int nTimeZone; //< Time Zone (Kabul 등 )* @sa UI_SET_TIMEZONE
        public int nValue_Calibration_X;  //< X기울어짐 + - 조절 //< -20 ~ +20    * @sa UI_SET_CAMERA_CALIBRATION
        public int nValue_Calibration_Y;  //< Y기울어짐 + - 조절 //< -20 ~ +20    * @sa UI_SET_CAMERA_CALIBRATION

        public uint nInfinityOverwrite;  //< 무한 기록 (덮어씌우기) 용량   * @sa UI_SET_INFINITY_OVERWRITE
        public uint nAutoEvtOverwrite;   //< Auto Event 덮어쓰기 용량   * @sa UI_SET_EVT_OVERWRITE
        public uint nManualEvtOverwrite; //< Manual Event 덮어쓰기.     * @sa UI_SET_EVT_OVERWRITE
        public uint nParkEvtOverwrite;   //< Park Event 덮어쓰기      * @sa UI_SET_EVT_OVERWRITE
        public uint nAccelerStat;     //< 가속도     * @sa UI_SET_AUTO_MAX_ACC_AUTO
        public uint nForceFormat;     //< 포메팅      * @sa UI_SET_TFORMATING
        public uint nAutoEventRatio;     //< Auto Event 구조 비율* @sa UI_SET_EVENT_RATIO
        public uint nManualEventRatio;   //< Manual Event 구조 비율* @sa UI_SET_EVENT_RATIO
        public uint nParkEventRatio;     //< Park Event  구조 비율* @sa UI_SET_EVENT_RATIO
        public uint nCutoff;  //< Cutoff 시간   * @sa UI_SET_CUTOFF
        public uint nLcdBrightness;      //< Lcd 밝기     *@sa UI_SET_LCD_BRIGHTNESS
        public uint nTvOut;     //< Tv-out  * @sa UI_SET_TVOUT_SIZE
        public uint nScreenSaver;     //< screen size  * @sa UI_SET_SCREEN_SIZE_SAVER
        public uint nTempProtect;     //< 온도 제어        * @sa UI_SET_INTERNAL_TEMPERATURE_PROTECT
        public uint nPmEvtDetec;     //< 주차보안 모드 이벤트* @sa UI_SET_PARKING_BOM_EVT_DETEC
        public uint nContinousSec;     //< 연속 주차 모드활성 시간(연속 녹화시간) * @sa UI_SET_PARKING_MODE_SECURITY

        public uint nUseAcc;       //< Acc 전선 차량 연결 * @sa UI_SET_USE_ACC
        public uint nUserSetTime;     //< 사용자 사간 설정 여부   * @sa UI_SET_USER_SETVIEWERTIME_FLAG
        public uint nforceTimeSetting;      //< 사용자 시간 설정 강제적용 여부 * @sa UI_SET_USER_FORCE_SETVIEWERTIME_FLAG

        public FXAIR_GPS_CONFIG_INFO gps_speed_info; //< GPS 키미터표시단위, 차량경고단위  * @sa FXAIR_GPS_CONFIG_INFO
        public uint nStatus_cutoff_time;             //< 컷오프  시간 저장
        public uint nStatus_viewer_time_apply;       //< 사용자가 입력한 시간을 보안설정에 서 강제 적용 여부  * @sa FXAIR_PC_VIEWER_TIME      * @sa UI_VIEWER_TIME_APPLY_NUM
        public FXAIR_PC_VIEWER_TIME pc_viewer_time; //< 사용자 시간  * @sa FXAIR_PC_VIEWER_TIME
        public FXAIR_ADAS_INFO adas_info;
        /// <summary>
        /// 7640 bytes of reserve, the same as the BP90A layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1910)]
        public uint[] PAD;
        public uint nChecksumValue; ///< 체크섬 해당 파일에 이상있나 체크
    }

    //! @brief FXAIR에서 사용하는 기본 정보
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct FXAIR_DEV_INFO
    {
        /// <summary>
        /// The layout is the same 64 bytes as BP90A_DEV_INFO.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] MODEL_NAME;    //< 모델명
        public uint VERSION_MAJOR;
        public uint VERSION_MINOR1;
        public uint VERSION_MINOR2;
        public uint nLanguage; // 0 : 한글, 1 : English, 2 : 텐진, 3 : 일본
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public uint[] PAD;
    };

    //! @brief 사용자 시간
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct FXAIR_PC_VIEWER_TIME
    {
        /// <summary>
        /// The layout is the same 40 bytes as BP90A_PC_VIEWER_TIME.
        /// </summary>
        public uint v_sec;    //< 초
        public uint v_min;    //< 분
        public uint v_hour;    //< 시
        public uint v_day;    //< 일
        public uint v_month;    //< 월
        public uint v_year;    //< 년

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public uint[] PAD;
    };

    //! @brief GPS 속도 표시 설정
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct FXAIR_GPS_CONFIG_INFO
    {
        /// <summary>
        /// The layout is the same 16 bytes as BP90A_GPS_CONFIG_INFO.
        /// </summary>
        public uint nSpeedDisplayUnit;    //< 속도 표시 단위 : km, mile
        public uint nSpeedWarningUnit;    //< 차량 속도 경고 단위

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public uint[] PAD;
    };

    //! @brief ADAS 정보
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [Serializable]
    public struct FXAIR_ADAS_INFO
    {
        /// <summary>
        /// The layout is the same 40 bytes as BP90A_ADAS_INFO.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public uint[] PAD;
    };
    #endregion
    #endregion
    #endregion
}
