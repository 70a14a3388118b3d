// Kept by hand, as Xamarin generates it at build time: the ids of the app's resources.
[assembly: global::Android.Runtime.ResourceDesignerAttribute("Handy.Resource", IsApplication = true)]

namespace Handy
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int spinner_dropdown_item = 0x7f020116;
        }

        public partial class Mipmap
        {
            public const int handyicon = 0x7f030000;
        }

        public partial class Layout
        {
            public const int activity_main = 0x7f040000;
            public const int advicecornerpage = 0x7f040001;
            public const int CenterMenu = 0x7f040002;
            public const int FeedBackFrag = 0x7f040003;
            public const int feedbackGetDetails = 0x7f040004;
            public const int LifeStyle = 0x7f040005;
            public const int Personal = 0x7f040006;
        }

        public partial class String
        {
            public const int App_Name = 0x7f070000;
            public const int app_name = 0x7f070001;
            public const int FirebaseUrl = 0x7f070002;
            public const int GeneratedThankYou = 0x7f070003;
            public const int LoaderPlease = 0x7f070004;
            public const int Loading = 0x7f070005;
            public const int msgSaveTitle = 0x7f070006;
            public const int PbMsg = 0x7f070007;
            public const int pbLoader = 0x7f070008;
            public const int StorageUrl = 0x7f070009;
        }

        public partial class Id
        {
            public const int tvMainTitle = 0x7f0a0000;
            public const int LLPersonalDetails = 0x7f0a0001;
            public const int tvPersonalDetails = 0x7f0a0002;
            public const int LLLifestyle = 0x7f0a0003;
            public const int tvLifestyle = 0x7f0a0004;
            public const int LLAdvice = 0x7f0a0005;
            public const int tvAdvice = 0x7f0a0006;
            public const int LLInstructions = 0x7f0a0007;
            public const int tvInstructions = 0x7f0a0008;
            public const int LLGetFeedBack = 0x7f0a0009;
            public const int tvGetFeedBack = 0x7f0a000a;
            public const int FrameCenter = 0x7f0a000b;
            public const int txtName = 0x7f0a000c;
            public const int etName = 0x7f0a000d;
            public const int txtContactNumber = 0x7f0a000e;
            public const int etContactNumber = 0x7f0a000f;
            public const int txtEmailID = 0x7f0a0010;
            public const int etEmailID = 0x7f0a0011;
            public const int txtGender = 0x7f0a0012;
            public const int spnGender = 0x7f0a0013;
            public const int txtAge = 0x7f0a0014;
            public const int spnAge = 0x7f0a0015;
            public const int txtMobileBelongTo = 0x7f0a0016;
            public const int spnMobileBelongTo = 0x7f0a0017;
            public const int txtMobileToSomeOneElse = 0x7f0a0018;
            public const int spnMobileToSomeOneElse = 0x7f0a0019;
            public const int btnPersonalSave = 0x7f0a001a;
            public const int txtHourseSleepatNight = 0x7f0a001b;
            public const int SleepOpt = 0x7f0a001c;
            public const int etTimeSleep = 0x7f0a001d;
            public const int btnOpentimer = 0x7f0a001e;
            public const int TPOpenTimer = 0x7f0a001f;
            public const int btnConfirmTime = 0x7f0a0020;
            public const int txtOften = 0x7f0a0021;
            public const int spinnerOften = 0x7f0a0022;
            public const int txtHoursaDay = 0x7f0a0023;
            public const int spnTV = 0x7f0a0024;
            public const int txtUseMobile = 0x7f0a0025;
            public const int spnuseMobile = 0x7f0a0026;
            public const int txtPhysical = 0x7f0a0027;
            public const int spnPhysical = 0x7f0a0028;
            public const int txtGlasses = 0x7f0a0029;
            public const int spnGlassOfWater = 0x7f0a002a;
            public const int txtUseTobacco = 0x7f0a002b;
            public const int spnTobacco = 0x7f0a002c;
            public const int txtWhich = 0x7f0a002d;
            public const int etWhichOne = 0x7f0a002e;
            public const int btnLifestyleSave = 0x7f0a002f;
            public const int txtMealAday = 0x7f0a0030;
            public const int spnMealAday = 0x7f0a0031;
            public const int txtVeg = 0x7f0a0032;
            public const int spnVeg = 0x7f0a0033;
            public const int txtFruits = 0x7f0a0034;
            public const int spnFruits = 0x7f0a0035;
            public const int txtGrainProd = 0x7f0a0036;
            public const int spnGrainProd = 0x7f0a0037;
            public const int txtDrinkWater = 0x7f0a0038;
            public const int spnDrinkWater = 0x7f0a0039;
            public const int txtSugaryFood = 0x7f0a003a;
            public const int spnSugaryFood = 0x7f0a003b;
            public const int txtSoda = 0x7f0a003c;
            public const int spnSoda = 0x7f0a003d;
            public const int txtWatchTV = 0x7f0a003e;
            public const int spnWatchTV = 0x7f0a003f;
            public const int txtSleepNight = 0x7f0a0040;
            public const int spnSleepNight = 0x7f0a0041;
            public const int txtappHelpFull = 0x7f0a0042;
            public const int spnappHelpFull = 0x7f0a0043;
            public const int ETSuggestion = 0x7f0a0044;
            public const int btnFeedSave = 0x7f0a0045;
            public const int spnAppReason = 0x7f0a0046;
            public const int txtmealAday = 0x7f0a0047;
            public const int txtMealValue = 0x7f0a0048;
            public const int txtVegeAday = 0x7f0a0049;
            public const int txtVegValue = 0x7f0a004a;
            public const int txtFruitAday = 0x7f0a004b;
            public const int txtfruitADayVal = 0x7f0a004c;
            public const int txtgrain = 0x7f0a004d;
            public const int txtgrainVal = 0x7f0a004e;
            public const int txtglassWateraDay = 0x7f0a004f;
            public const int txtglassWateraDayVal = 0x7f0a0050;
            public const int txtBakPro = 0x7f0a0051;
            public const int txtBakProVal = 0x7f0a0052;
            public const int txtCarbDrink = 0x7f0a0053;
            public const int txtCarbDrinkVal = 0x7f0a0054;
            public const int txtWatchTVspen = 0x7f0a0055;
            public const int txtWatchTVspenVal = 0x7f0a0056;
            public const int txtSleepAtNightFeed = 0x7f0a0057;
            public const int txtSleepAtNightFeedVal = 0x7f0a0058;
            public const int txtPhysicalActFeed = 0x7f0a0059;
            public const int txtPhysicalActFeedVal = 0x7f0a005a;
            public const int txtHelpfullFeed = 0x7f0a005b;
            public const int txtHelpfullFeedVal = 0x7f0a005c;
            public const int txtSuggesFeed = 0x7f0a005d;
            public const int txtSuggesFeedVal = 0x7f0a005e;
            public const int aaone = 0x7f0a005f;
            public const int aapbwater = 0x7f0a0060;
            public const int aawaterpath = 0x7f0a0061;
            public const int aatwo = 0x7f0a0062;
            public const int aapbfruit = 0x7f0a0063;
            public const int aafruits = 0x7f0a0064;
            public const int aathree = 0x7f0a0065;
            public const int aapbsleep = 0x7f0a0066;
            public const int aasleep = 0x7f0a0067;
            public const int aafour = 0x7f0a0068;
            public const int aapbscreen = 0x7f0a0069;
            public const int aascreen = 0x7f0a006a;
            public const int aafive = 0x7f0a006b;
            public const int aapbactive = 0x7f0a006c;
            public const int aaactive = 0x7f0a006d;
            public const int aasix = 0x7f0a006e;
            public const int aapbbakery = 0x7f0a006f;
            public const int aabakery = 0x7f0a0070;
            public const int aaseven = 0x7f0a0071;
            public const int aapbfruitandveg = 0x7f0a0072;
            public const int aafruitandveg = 0x7f0a0073;
            public const int aaeight = 0x7f0a0074;
            public const int aapbsleeptime = 0x7f0a0075;
            public const int aasleeptime = 0x7f0a0076;
            public const int aanine = 0x7f0a0077;
            public const int aapbtv = 0x7f0a0078;
            public const int aatv = 0x7f0a0079;
            public const int aaten = 0x7f0a007a;
            public const int aapbsun = 0x7f0a007b;
            public const int aasun = 0x7f0a007c;
            public const int aaeleven = 0x7f0a007d;
            public const int aapbmilk = 0x7f0a007e;
            public const int aamilk = 0x7f0a007f;
            public const int aatwelve = 0x7f0a0080;
            public const int aapbjunk = 0x7f0a0081;
            public const int aajunk = 0x7f0a0082;
            public const int aathirteen = 0x7f0a0083;
            public const int aapbdinner = 0x7f0a0084;
            public const int aadinner = 0x7f0a0085;
            public const int aafourteen = 0x7f0a0086;
            public const int aapbwatchtv = 0x7f0a0087;
            public const int aawatchtv = 0x7f0a0088;
            public const int aafifteen = 0x7f0a0089;
            public const int aapbactivity = 0x7f0a008a;
            public const int aafutbal = 0x7f0a008b;
            public const int aasixteen = 0x7f0a008c;
            public const int aapbvarity = 0x7f0a008d;
            public const int aavariety = 0x7f0a008e;
            public const int aaseventeen = 0x7f0a008f;
            public const int aapbcolor = 0x7f0a0090;
            public const int aacolor = 0x7f0a0091;
            public const int aaeighteen = 0x7f0a0092;
            public const int aapbnighsleep = 0x7f0a0093;
            public const int aanighsleep = 0x7f0a0094;
            public const int aanineteen = 0x7f0a0095;
            public const int aapbfit = 0x7f0a0096;
            public const int aafit = 0x7f0a0097;
            public const int aatwenty = 0x7f0a0098;
            public const int aapbfish = 0x7f0a0099;
            public const int aafish = 0x7f0a009a;
            public const int aatwentyone = 0x7f0a009b;
            public const int aapbraw = 0x7f0a009c;
            public const int aaraw = 0x7f0a009d;
            public const int aatwentytwo = 0x7f0a009e;
            public const int aapbDigest = 0x7f0a009f;
            public const int aadigest = 0x7f0a00a0;
            public const int aatwentythree = 0x7f0a00a1;
            public const int aapbsugar = 0x7f0a00a2;
            public const int aasugar = 0x7f0a00a3;
            public const int aatwentyfour = 0x7f0a00a4;
            public const int aapbGreen = 0x7f0a00a5;
            public const int aagreen = 0x7f0a00a6;
            public const int aatwentyfive = 0x7f0a00a7;
            public const int aapbEat = 0x7f0a00a8;
            public const int aaEat = 0x7f0a00a9;
            public const int aatwentysix = 0x7f0a00aa;
            public const int aapbphyact = 0x7f0a00ab;
            public const int aaPhyact = 0x7f0a00ac;
            public const int aatwentyseven = 0x7f0a00ad;
            public const int aapbPort = 0x7f0a00ae;
            public const int aaPort = 0x7f0a00af;
            public const int aatwentyeight = 0x7f0a00b0;
            public const int aapbpeel = 0x7f0a00b1;
            public const int aapeel = 0x7f0a00b2;
            public const int aatwentynine = 0x7f0a00b3;
            public const int aapbexer = 0x7f0a00b4;
            public const int aaexer = 0x7f0a00b5;
            public const int aathirty = 0x7f0a00b6;
            public const int aapbbaked = 0x7f0a00b7;
            public const int aabaked = 0x7f0a00b8;
        }
    }
}
