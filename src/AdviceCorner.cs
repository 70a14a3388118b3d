/*
 * Builds a page of thirty advice sections, each with a picture fetched over the network, and
 * reveals either one section or all of them depending on the "id" string in the fragment's
 * arguments. OnCreateView inflates the layout, looks up every section container, progress bar and
 * image view by resource id, and hides all thirty sections. It then starts one
 * GetImageBitmapFromUrl call per picture without awaiting any of them, so the downloads overlap
 * and the view is returned before any picture arrives. Each call shows its progress bar in place
 * of its image view while it waits, then fills and reveals the image when the bytes come back, or
 * hides both on failure.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using Java.Util;
using Android.Support;

namespace Handy
{
    /// <summary>
    /// Fragment whose only state is view references taken from its inflated layout, so every field
    /// below is null until OnCreateView has run and is replaced each time the view is rebuilt.
    /// </summary>
    public class AdviceCorner : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Image views that receive the downloaded pictures, one per picture address in
        /// OnCreateView; each is handed to GetImageBitmapFromUrl together with a bitmap field and
        /// the progress bar that stands in for it while loading.
        /// </summary>
        ImageView waterPath, fruits, sleep, screen, active, bakery, fruitandVeg, sleeptime, tv, sun, milk, junk, dinner, watchTV, futbal, variety, color, nighsleep, fit, fish, raw, digest, sugar, green, Eat, pyhact, Port, peel, exer, baked;
        Bitmap bmpWater, bmpfruits, bmpsleep, bmpscreen, bmpactive, bmpbakery, bmpfruitandVeg, bmpsleeptime, bmptv, bmpsun, bmpmilk, bmpjunk, bmpdinner, bmpwatchTV, bmpfutbal, bmpvariety, bmpcolor, bmpnighsleep, bmpfit, bmpfish, bmpraw, bmpdigest, bmpsugar, bmpgreen, bmpEat, bmppyhact, bmpPort, bmppeel, bmpexer, bmpbaked;
        /// <summary>
        /// Progress bars shown in place of each image while its download is pending;
        /// GetImageBitmapFromUrl hides each one again whether the download succeeds or fails, so
        /// none stays spinning after its call ends.
        /// </summary>
        ProgressBar pbwater, pbfruit, pbsleep, pbscreen, pbactive, pbfruitandveg, pbtv, pbmilk, pbsun, pbsleeptime, pbjunk, pbdinner, pbwatchtv, pbfutbal, pbvariety, pbcolor, pbnighsleep, pbfit, pbfish
            ,pbbakery, pbraw, pbDigest, pbsugar, pbGreen, pbEat, pbphyact, pbPort, pbpeel, pbexer, pbbaked;
        /// <summary>
        /// The thirty section containers; the "id" argument names one of them by its spelled-out
        /// number, and that string is matched exactly against the case labels in OnCreateView.
        /// </summary>
        LinearLayout one, two, three, four, five, six, seven, eight, nine, ten, eleven, twelve, thirteen, fourteen, fifteen, sixteen, seventeen, eighteen, nineteen, twenty, twentyone
            , twentytwo, twentythree, twentyfour, twentyfive, twentysix, twentyseven, twentyeight, twentynine, thirty;
        /// <summary>
        /// Only the base call runs here; all view setup waits for OnCreateView, because the views
        /// referenced by the fields exist only once the layout has been inflated.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // With a null root the inflated view is not attached here and the layout parameters of
            // its root element are not resolved against container; the fragment framework attaches
            // the returned view itself.
            var view = inflater.Inflate(Resource.Layout.advicecornerpage, null);
            // FindViewById returns null for an id absent from this layout, and the Visibility
            // assignments below would then throw, so every id looked up here must exist in
            // advicecornerpage.
            one = view.FindViewById<LinearLayout>(Resource.Id.aaone);
            two = view.FindViewById<LinearLayout>(Resource.Id.aatwo);
            three = view.FindViewById<LinearLayout>(Resource.Id.aathree);
            four = view.FindViewById<LinearLayout>(Resource.Id.aafour);
            five = view.FindViewById<LinearLayout>(Resource.Id.aafive);
            six = view.FindViewById<LinearLayout>(Resource.Id.aasix);
            seven = view.FindViewById<LinearLayout>(Resource.Id.aaseven);
            eight = view.FindViewById<LinearLayout>(Resource.Id.aaeight);
            nine = view.FindViewById<LinearLayout>(Resource.Id.aanine);
            ten = view.FindViewById<LinearLayout>(Resource.Id.aaten);
            eleven = view.FindViewById<LinearLayout>(Resource.Id.aaeleven);
            twelve = view.FindViewById<LinearLayout>(Resource.Id.aatwelve);
            thirteen = view.FindViewById<LinearLayout>(Resource.Id.aathirteen);
            fourteen = view.FindViewById<LinearLayout>(Resource.Id.aafourteen);
            fifteen = view.FindViewById<LinearLayout>(Resource.Id.aafifteen);
            sixteen = view.FindViewById<LinearLayout>(Resource.Id.aasixteen);
            seventeen = view.FindViewById<LinearLayout>(Resource.Id.aaseventeen);
            eighteen = view.FindViewById<LinearLayout>(Resource.Id.aaeighteen);
            nineteen = view.FindViewById<LinearLayout>(Resource.Id.aanineteen);
            twenty = view.FindViewById<LinearLayout>(Resource.Id.aatwenty);
            twentyone = view.FindViewById<LinearLayout>(Resource.Id.aatwentyone);
            twentytwo = view.FindViewById<LinearLayout>(Resource.Id.aatwentytwo);
            twentythree = view.FindViewById<LinearLayout>(Resource.Id.aatwentythree);
            twentyfour = view.FindViewById<LinearLayout>(Resource.Id.aatwentyfour);
            twentyfive = view.FindViewById<LinearLayout>(Resource.Id.aatwentyfive);
            twentysix = view.FindViewById<LinearLayout>(Resource.Id.aatwentysix);
            twentyseven = view.FindViewById<LinearLayout>(Resource.Id.aatwentyseven);
            twentyeight = view.FindViewById<LinearLayout>(Resource.Id.aatwentyeight);
            twentynine = view.FindViewById<LinearLayout>(Resource.Id.aatwentynine);
            thirty = view.FindViewById<LinearLayout>(Resource.Id.aathirty);
            // Every section starts hidden so that the switch further down only ever has to reveal;
            // a single matching id then leaves the other twenty-nine gone.
            one.Visibility = ViewStates.Gone;
            two.Visibility = ViewStates.Gone;
            three.Visibility = ViewStates.Gone;
            four.Visibility = ViewStates.Gone;
            five.Visibility = ViewStates.Gone;
            six.Visibility = ViewStates.Gone;
            seven.Visibility = ViewStates.Gone;
            eight.Visibility = ViewStates.Gone;
            nine.Visibility = ViewStates.Gone;
            ten.Visibility = ViewStates.Gone;
            eleven.Visibility = ViewStates.Gone;
            twelve.Visibility = ViewStates.Gone;
            thirteen.Visibility = ViewStates.Gone;
            fourteen.Visibility = ViewStates.Gone;
            fifteen.Visibility = ViewStates.Gone;
            sixteen.Visibility = ViewStates.Gone;
            seventeen.Visibility = ViewStates.Gone;
            eighteen.Visibility = ViewStates.Gone;
            nineteen.Visibility = ViewStates.Gone;
            twenty.Visibility = ViewStates.Gone;
            twentyone.Visibility = ViewStates.Gone;
            twentytwo.Visibility = ViewStates.Gone;
            twentythree.Visibility = ViewStates.Gone;
            twentyfour.Visibility = ViewStates.Gone;
            twentyfive.Visibility = ViewStates.Gone;
            twentysix.Visibility = ViewStates.Gone;
            twentyseven.Visibility = ViewStates.Gone;
            twentyeight.Visibility = ViewStates.Gone;
            twentynine.Visibility = ViewStates.Gone;
            thirty.Visibility = ViewStates.Gone;
            // Bars and image views are all looked up before any download starts, since each
            // GetImageBitmapFromUrl call changes both of its views synchronously, before its first
            // await.
            pbwater = view.FindViewById<ProgressBar>(Resource.Id.aapbwater);
            pbfruit = view.FindViewById<ProgressBar>(Resource.Id.aapbfruit);
            pbsleep = view.FindViewById<ProgressBar>(Resource.Id.aapbsleep);
            pbscreen = view.FindViewById<ProgressBar>(Resource.Id.aapbscreen);
            pbactive = view.FindViewById<ProgressBar>(Resource.Id.aapbactive);
            pbfruitandveg = view.FindViewById<ProgressBar>(Resource.Id.aapbfruitandveg);
            pbtv = view.FindViewById<ProgressBar>(Resource.Id.aapbtv);
            pbmilk = view.FindViewById<ProgressBar>(Resource.Id.aapbmilk);
            pbsun = view.FindViewById<ProgressBar>(Resource.Id.aapbsun);
            pbsleeptime = view.FindViewById<ProgressBar>(Resource.Id.aapbsleeptime);
            pbjunk = view.FindViewById<ProgressBar>(Resource.Id.aapbjunk);
            pbdinner = view.FindViewById<ProgressBar>(Resource.Id.aapbdinner);
            pbwatchtv = view.FindViewById<ProgressBar>(Resource.Id.aapbwatchtv);
            pbfutbal = view.FindViewById<ProgressBar>(Resource.Id.aapbactivity);
            pbvariety = view.FindViewById<ProgressBar>(Resource.Id.aapbvarity);
            pbcolor = view.FindViewById<ProgressBar>(Resource.Id.aapbcolor);
            pbnighsleep = view.FindViewById<ProgressBar>(Resource.Id.aapbnighsleep);
            pbfit = view.FindViewById<ProgressBar>(Resource.Id.aapbfit);
            pbfish = view.FindViewById<ProgressBar>(Resource.Id.aapbfish);
            pbbakery = view.FindViewById<ProgressBar>(Resource.Id.aapbbakery);
            pbraw = view.FindViewById<ProgressBar>(Resource.Id.aapbraw);
            pbDigest = view.FindViewById<ProgressBar>(Resource.Id.aapbDigest);
            pbsugar = view.FindViewById<ProgressBar>(Resource.Id.aapbsugar);
            pbGreen = view.FindViewById<ProgressBar>(Resource.Id.aapbGreen);
            pbEat = view.FindViewById<ProgressBar>(Resource.Id.aapbEat);
            pbphyact = view.FindViewById<ProgressBar>(Resource.Id.aapbphyact);
            pbPort = view.FindViewById<ProgressBar>(Resource.Id.aapbPort);
            pbpeel = view.FindViewById<ProgressBar>(Resource.Id.aapbpeel);
            pbexer = view.FindViewById<ProgressBar>(Resource.Id.aapbexer);
            pbbaked = view.FindViewById<ProgressBar>(Resource.Id.aapbbaked);
            waterPath = view.FindViewById<ImageView>(Resource.Id.aawaterpath);
            fruits = view.FindViewById<ImageView>(Resource.Id.aafruits);
            sleep = view.FindViewById<ImageView>(Resource.Id.aasleep);
            screen = view.FindViewById<ImageView>(Resource.Id.aascreen);
            active = view.FindViewById<ImageView>(Resource.Id.aaactive);
            bakery = view.FindViewById<ImageView>(Resource.Id.aabakery);
            fruitandVeg = view.FindViewById<ImageView>(Resource.Id.aafruitandveg);
            sleeptime = view.FindViewById<ImageView>(Resource.Id.aasleeptime);
            tv = view.FindViewById<ImageView>(Resource.Id.aatv);
            sun = view.FindViewById<ImageView>(Resource.Id.aasun);
            milk = view.FindViewById<ImageView>(Resource.Id.aamilk);
            junk = view.FindViewById<ImageView>(Resource.Id.aajunk);
            dinner = view.FindViewById<ImageView>(Resource.Id.aadinner);
            watchTV = view.FindViewById<ImageView>(Resource.Id.aawatchtv);
            futbal = view.FindViewById<ImageView>(Resource.Id.aafutbal);
            variety = view.FindViewById<ImageView>(Resource.Id.aavariety);
            color = view.FindViewById<ImageView>(Resource.Id.aacolor);
            nighsleep = view.FindViewById<ImageView>(Resource.Id.aanighsleep);
            fit = view.FindViewById<ImageView>(Resource.Id.aafit);
            fish = view.FindViewById<ImageView>(Resource.Id.aafish);
            raw = view.FindViewById<ImageView>(Resource.Id.aaraw);
            digest = view.FindViewById<ImageView>(Resource.Id.aadigest);
            sugar = view.FindViewById<ImageView>(Resource.Id.aasugar);
            green = view.FindViewById<ImageView>(Resource.Id.aagreen);
            Eat = view.FindViewById<ImageView>(Resource.Id.aaEat);
            pyhact = view.FindViewById<ImageView>(Resource.Id.aaPhyact);
            Port = view.FindViewById<ImageView>(Resource.Id.aaPort);
            peel = view.FindViewById<ImageView>(Resource.Id.aapeel);
            exer = view.FindViewById<ImageView>(Resource.Id.aaexer);
            baked = view.FindViewById<ImageView>(Resource.Id.aabaked);

            // Only the path and query of each address are used for the request;
            // GetImageBitmapFromUrl joins them onto the base address read from the StorageUrl
            // string resource, so scheme and host come from that resource rather than from these
            // literals.
            var w = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/waterglass.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            // Not awaited: the call runs synchronously up to its download, hiding the image and
            // showing its bar, then returns here, so the thirty downloads overlap and may finish
            // in any order.
            GetImageBitmapFromUrl(w, waterPath, bmpWater, pbwater);
            var fru = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/2.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(fru, fruits, bmpfruits, pbfruit);
            var sl = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/kidsleeping.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(sl, sleep, bmpsleep, pbsleep);
            var sc = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/9.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(sc, screen, bmpscreen, pbscreen);
            var ac = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/cycling.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(ac, active, bmpactive, pbactive);
            var bk = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/6.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(bk, bakery, bmpbakery, pbbakery);
            var fr = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/7.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(fr, fruitandVeg, bmpfruitandVeg, pbfruitandveg);
            var st = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/alarmclock.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(st, sleeptime, bmpsleep, pbsleeptime);
            var t = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/kidplaying.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(t, tv, bmptv, pbtv);
            var sn = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/stretchin.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(sn, sun, bmpsun, pbsun);
            var mk = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/asf.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(mk, milk, bmpmilk, pbmilk);
            var jk = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/12.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(jk, junk, bmpjunk, pbjunk);
            var din = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/asc.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(din, dinner, bmpdinner, pbdinner);
            var tvv = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/playing.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(tvv, watchTV, bmpwatchTV, pbwatchtv);
            var fut = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/aceq.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(fut, futbal, bmpfutbal, pbfutbal);
            var vari = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/qwfq.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(vari, variety, bmpvariety, pbvariety);
            var col = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/qwcqw.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(col, color, bmpcolor, pbcolor);
            var nigs = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/webwb.png?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(nigs, nighsleep, bmpnighsleep, pbnighsleep);
            var fitt = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/wwwe.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(fitt, fit, bmpfit, pbfit);
            var fs = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/sxv.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(fs, fish, bmpfish, pbfish);
            var rw = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/tynt.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(rw, raw, bmpraw, pbraw);
            var dig = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/22.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(dig, digest, bmpdigest, pbDigest);
            var sug = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/23.png?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(sug, sugar, bmpsugar, pbsugar);
            var gre = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/vqeev.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(gre, green, bmpgreen, pbGreen);
            var ea = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/awf.png?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(ea, Eat, bmpEat, pbEat);
            var py = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/26.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(py, pyhact, bmppyhact, pbphyact);
            var po = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/plate.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(po, Port, bmpPort, pbPort);
            var pe = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/appleplate.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(pe, peel, bmppeel, pbpeel);
            var exe = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/brainexercei.jpg?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            GetImageBitmapFromUrl(exe, exer, bmpexer, pbexer);
            var baa = "https://firebasestorage.googleapis.com/v0/b/sample-project.appspot.com/o/30.png?alt=media&token=YOUR_DOWNLOAD_TOKEN";
            // Every picture is requested whichever section the id argument later reveals, so
            // sections that stay hidden still download and fill their images.
            GetImageBitmapFromUrl(baa, baked, bmpbaked, pbbaked);
            // Reads the section selector from the bundle supplied when the fragment was created;
            // the downloads above are already running by this point.
            var msg = Arguments.GetString("id");
            // A null or empty selector skips the switch and takes the else branch, which shows all
            // thirty sections.
            if (!String.IsNullOrEmpty(msg))
            {
                // Matching is exact and case-sensitive: "seven" reveals only section seven, while
                // "Seven", "7" or "thirtyone" fall to default and show every section.
                switch (msg)
                {
                    case "one":
                        one.Visibility = ViewStates.Visible;
                        break;
                    case "two":
                        two.Visibility = ViewStates.Visible;
                        break;
                    case "three":
                        three.Visibility = ViewStates.Visible;
                        break;
                    case "four":
                        four.Visibility = ViewStates.Visible;
                        break;
                    case "five":
                        five.Visibility = ViewStates.Visible;
                        break;
                    case "six":
                        six.Visibility = ViewStates.Visible;
                        break;
                    case "seven":
                        seven.Visibility = ViewStates.Visible;
                        break;
                    case "eight":
                        eight.Visibility = ViewStates.Visible;
                        break;
                    case "nine":
                        nine.Visibility = ViewStates.Visible;
                        break;
                    case "ten":
                        ten.Visibility = ViewStates.Visible;
                        break;
                    case "eleven":
                        eleven.Visibility = ViewStates.Visible;
                        break;
                    case "twelve":
                        twelve.Visibility = ViewStates.Visible;
                        break;
                    case "thirteen":
                        thirteen.Visibility = ViewStates.Visible;
                        break;
                    case "fourteen":
                        fourteen.Visibility = ViewStates.Visible;
                        break;
                    case "fifteen":
                        fifteen.Visibility = ViewStates.Visible;
                        break;
                    case "sixteen":
                        sixteen.Visibility = ViewStates.Visible;
                        break;
                    case "seventeen":
                        seventeen.Visibility = ViewStates.Visible;
                        break;
                    case "eighteen":
                        eighteen.Visibility = ViewStates.Visible;
                        break;
                    case "nineteen":
                        nineteen.Visibility = ViewStates.Visible;
                        break;
                    case "twenty":
                        twenty.Visibility = ViewStates.Visible;
                        break;
                    case "twentyone":
                        twentyone.Visibility = ViewStates.Visible;
                        break;
                    case "twentytwo":
                        twentytwo.Visibility = ViewStates.Visible;
                        break;
                    case "twentythree":
                        twentythree.Visibility = ViewStates.Visible;
                        break;
                    case "twentyfour":
                        twentyfour.Visibility = ViewStates.Visible;
                        break;
                    case "twentyfive":
                        twentyfive.Visibility = ViewStates.Visible;
                        break;
                    case "twentysix":
                        twentysix.Visibility = ViewStates.Visible;
                        break;
                    case "twentyseven":
                        twentyseven.Visibility = ViewStates.Visible;
                        break;
                    case "twentyeight":
                        twentyeight.Visibility = ViewStates.Visible;
                        break;
                    case "twentynine":
                        twentynine.Visibility = ViewStates.Visible;
                        break;
                    case "thirty":
                        thirty.Visibility = ViewStates.Visible;
                        break;
                    // An unrecognised id ends up with the same result as no id at all: every
                    // section visible.
                    default:
                        one.Visibility = ViewStates.Visible;
                        two.Visibility = ViewStates.Visible;
                        three.Visibility = ViewStates.Visible;
                        four.Visibility = ViewStates.Visible;
                        five.Visibility = ViewStates.Visible;
                        six.Visibility = ViewStates.Visible;
                        seven.Visibility = ViewStates.Visible;
                        eight.Visibility = ViewStates.Visible;
                        nine.Visibility = ViewStates.Visible;
                        ten.Visibility = ViewStates.Visible;
                        eleven.Visibility = ViewStates.Visible;
                        twelve.Visibility = ViewStates.Visible;
                        thirteen.Visibility = ViewStates.Visible;
                        fourteen.Visibility = ViewStates.Visible;
                        fifteen.Visibility = ViewStates.Visible;
                        sixteen.Visibility = ViewStates.Visible;
                        seventeen.Visibility = ViewStates.Visible;
                        eighteen.Visibility = ViewStates.Visible;
                        nineteen.Visibility = ViewStates.Visible;
                        twenty.Visibility = ViewStates.Visible;
                        twentyone.Visibility = ViewStates.Visible;
                        twentytwo.Visibility = ViewStates.Visible;
                        twentythree.Visibility = ViewStates.Visible;
                        twentyfour.Visibility = ViewStates.Visible;
                        twentyfive.Visibility = ViewStates.Visible;
                        twentysix.Visibility = ViewStates.Visible;
                        twentyseven.Visibility = ViewStates.Visible;
                        twentyeight.Visibility = ViewStates.Visible;
                        twentynine.Visibility = ViewStates.Visible;
                        thirty.Visibility = ViewStates.Visible;
                        break;
                }
            }
            else
            {
                // Same full reveal as the default case; it is repeated here because the switch is
                // only entered for a non-empty selector.
                one.Visibility = ViewStates.Visible;
                two.Visibility = ViewStates.Visible;
                three.Visibility = ViewStates.Visible;
                four.Visibility = ViewStates.Visible;
                five.Visibility = ViewStates.Visible;
                six.Visibility = ViewStates.Visible;
                seven.Visibility = ViewStates.Visible;
                eight.Visibility = ViewStates.Visible;
                nine.Visibility = ViewStates.Visible;
                ten.Visibility = ViewStates.Visible;
                eleven.Visibility = ViewStates.Visible;
                twelve.Visibility = ViewStates.Visible;
                thirteen.Visibility = ViewStates.Visible;
                fourteen.Visibility = ViewStates.Visible;
                fifteen.Visibility = ViewStates.Visible;
                sixteen.Visibility = ViewStates.Visible;
                seventeen.Visibility = ViewStates.Visible;
                eighteen.Visibility = ViewStates.Visible;
                nineteen.Visibility = ViewStates.Visible;
                twenty.Visibility = ViewStates.Visible;
                twentyone.Visibility = ViewStates.Visible;
                twentytwo.Visibility = ViewStates.Visible;
                twentythree.Visibility = ViewStates.Visible;
                twentyfour.Visibility = ViewStates.Visible;
                twentyfive.Visibility = ViewStates.Visible;
                twentysix.Visibility = ViewStates.Visible;
                twentyseven.Visibility = ViewStates.Visible;
                twentyeight.Visibility = ViewStates.Visible;
                twentynine.Visibility = ViewStates.Visible;
                thirty.Visibility = ViewStates.Visible;
            }
            // Returned while downloads are still pending; each image view stays hidden behind its
            // progress bar until its own call resumes.
            return view;
        }

        /// <summary>
        /// Downloads one picture and shows it in control, scaled to 500 by 300, using pb as a busy
        /// indicator in the meantime. Being async void lets OnCreateView fire it without waiting,
        /// but no caller can observe its completion or failure, so every outcome is handled inside.
        /// The url must parse as an absolute URI.
        /// </summary>
        private async void GetImageBitmapFromUrl(string url, ImageView control, Android.Graphics.Bitmap controlBMP, ProgressBar pb)
        {
            // Parsed only so that its PathAndQuery can be taken below; this parse happens before
            // the try, so the catch does not cover it.
            var imageUri = new Uri(url);
            try
            {
                // The client is disposed when the using block ends, which happens only after the
                // awaited download has resumed and the views have been updated.
                using (var webClient = new System.Net.WebClient())
                {
                    // Both changes happen before the first await, so they run synchronously inside
                    // OnCreateView, before that method returns.
                    control.Visibility = ViewStates.Gone;
                    pb.Visibility = ViewStates.Visible;
                    // Joining a base URI with a relative part that starts with "/" replaces the
                    // base's whole path: a base with path /x/ joined with /a/b.jpg?q=1 keeps the
                    // base's scheme and host and yields path /a/b.jpg with query q=1. The
                    // continuation after the await resumes on the UI thread through its
                    // synchronization context, which is what makes the view changes below allowed.
                    var imageBytes = await webClient.DownloadDataTaskAsync(new Uri(new Uri(GetString(Resource.String.StorageUrl)), imageUri.PathAndQuery));
                    // An empty response skips decoding, yet the image view is still made visible
                    // below, showing whatever image it held before.
                    if (imageBytes != null && imageBytes.Length > 0)
                    {
                        // Decodes the whole byte array into a bitmap at the picture's original
                        // size; the scaled copy below is what gets displayed.
                        var imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                        // The size is fixed at 500 by 300 whatever the source shape and no
                        // filtering is applied: a 1000 by 600 picture is halved in both
                        // directions, while an 800 by 800 one is squashed to a 5:3 shape.
                        controlBMP = Bitmap.CreateScaledBitmap(imageBitmap, 500, 300, false);
                        control.SetImageBitmap(controlBMP);
                        // The full-size picture is released once scaled; a picture already 500
                        // by 300 comes back as the same bitmap, which is on screen.
                        if (controlBMP != imageBitmap)
                        {
                            imageBitmap.Recycle();
                        }
                    }
                    // Reached only when nothing above threw; the picture, or the old content after
                    // an empty response, replaces the progress bar.
                    control.Visibility = ViewStates.Visible;
                    pb.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception)
            {
                // Any failure in the download, decoding or scaling hides both views, so that
                // section shows neither a spinner nor a picture; no retry is made.
                control.Visibility = ViewStates.Gone;
                pb.Visibility = ViewStates.Gone;
            }
        }
    }
}
