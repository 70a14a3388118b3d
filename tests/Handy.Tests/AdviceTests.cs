using System.Collections.Generic;
using System.IO;
using System.Linq;
using Firebase.StandIn;
using StandIn;
using Xunit;

namespace Handy.Tests
{
    public class AdviceTests : PhoneTest
    {
        /// <summary>
        /// A null id still puts an "id" key into the extras, with a null value.
        /// </summary>
        static void OpenAdvice(string id) => Phone.Start(nameof(CenterMenu), new Dictionary<string, string> { ["FragName"] = "Advice", ["id"] = id });

        /// <summary>
        /// Counts image views whose bitmap is 500 by 300, using the "picture WxH" text that
        /// ImageView prints after the view's id name.
        /// </summary>
        static int Pictures => Phone.Screen().Count(line => line.EndsWith(": picture 500x300"));

        [Fact]
        public void TheAdviceRowShowsEveryTipWithItsPictureScaled()
        {
            Home();
            Phone.Tap("LLAdvice");
            Assert.Equal(30, Pictures);
            Assert.True(Shown("aaone") && Shown("aathirty"));
            Assert.DoesNotContain(Phone.Screen(), line => line.EndsWith("spinning"));
        }

        [Fact]
        public void AnIdShowsItsSectionAloneAndAnUnknownIdShowsAll()
        {
            OpenAdvice("three");
            Assert.Equal(new[] { "FrameCenter", "aathree", "aasleep: picture 500x300" }, Phone.Screen());
            // "One" is expected to count as unknown, so the id is matched with its case: "three"
            // selects a single section, but "One" brings back all 30 pictures.
            OpenAdvice("One");
            Assert.Equal(30, Pictures);
        }

        [Fact]
        public void APictureTheStoreLacksLeavesItsSectionWithNeitherPictureNorSpinner()
        {
            var storage = Directory.CreateTempSubdirectory().FullName;
            foreach (var file in Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "storage")))
                if (Path.GetFileName(file) != "kidsleeping.jpg") File.Copy(file, Path.Combine(storage, Path.GetFileName(file)));
            Server.Dispose();
            Server = new FirebaseServer(Url, null, storage);

            OpenAdvice(null);
            Assert.Equal(29, Pictures);
            // In the full run, "aathree" is followed by "aasleep: picture 500x300". Here it is
            // followed straight by "aafour", so the sleep section shows no picture line and no
            // spinner line.
            Assert.Equal(new[] { "aathree", "aafour" }, Phone.Screen().SkipWhile(line => line != "aathree").Take(2));
        }
    }
}
