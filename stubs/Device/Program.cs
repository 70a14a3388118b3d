// The phone's part, played by a console program: starts the Firebase stand-in, opens Handy's
// MainActivity as the home screen does, then reads commands, one a line, and prints the screen.
using System;
using System.Linq;
using Firebase.StandIn;
using StandIn;

namespace Device
{
    static class Program
    {
        const string Help = "commands: tap ID | pick ID N | type ID TEXT | back | alarm | notification | start CLASS [K=V ...] | online on|off | quit";

        static int dialogsShown, notificationsShown;

        static int Main(string[] args)
        {
            // Every run without --android-id gets this same id, unlike a real device, where
            // Android gives each device its own id (and, from Android 8, one per app signing key).
            string androidId = "5f3c1a9e0b7d2468", data = "firebase.json";
            bool online = true;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--android-id" && i + 1 < args.Length) androidId = args[++i];
                else if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                else if (args[i] == "--offline") online = false;
                else
                {
                    Console.Error.WriteLine("usage: Device [--android-id ID] [--data FILE] [--offline]");
                    return 2;
                }
            }
            Phone.Reset(androidId, online);
            using var server = new FirebaseServer(Android.App.Application.Context.GetString(Handy.Resource.String.FirebaseUrl), data);
            Run(() => Phone.Start(nameof(Handy.MainActivity)));
            Console.WriteLine(Help);
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                Run(() => Command(words, line.Trim()));
            }
            return 0;
        }

        static void Command(string[] words, string line)
        {
            switch (words[0])
            {
                case "tap" when words.Length == 2: Phone.Tap(words[1]); break;
                case "pick" when words.Length == 3 && int.TryParse(words[2], out var n): Phone.Pick(words[1], n); break;
                case "type" when words.Length >= 3: Phone.Type(words[1], line.Substring(line.IndexOf(words[1]) + words[1].Length + 1)); break;
                case "back" when words.Length == 1: Phone.Back(); break;
                case "alarm" when words.Length == 1: Phone.Alarm(); break;
                case "notification" when words.Length == 1: Phone.TapNotification(); break;
                case "start" when words.Length >= 2:
                    var extras = words.Skip(2).Select(w => w.Split('=', 2)).Where(kv => kv.Length == 2).ToDictionary(kv => kv[0], kv => kv[1]);
                    Phone.Start(words[1], extras);
                    break;
                case "online" when words.Length == 2 && (words[1] == "on" || words[1] == "off"):
                    Phone.Online = words[1] == "on";
                    Phone.RunUntilIdle();
                    break;
                default: throw new RefusedException(Help);
            }
        }

        /// <summary>Carries out one step and prints the screen; a step that cannot be done says why.</summary>
        static void Run(Action step)
        {
            try
            {
                step();
            }
            catch (RefusedException e)
            {
                Console.WriteLine("! " + e.Message);
                return;
            }
            catch (Exception e)
            {
                Console.WriteLine("! Handy has stopped: " + e);
            }
            Print();
        }

        static void Print()
        {
            var top = Phone.Top;
            Console.WriteLine("== " + (top == null ? "(home screen of the phone: Handy is not open)" : top.GetType().Name));
            foreach (var view in Phone.Screen()) Console.WriteLine("  " + view);
            foreach (var dialog in Phone.Dialogs.Skip(dialogsShown)) Console.WriteLine("dialog: " + dialog.Title + ": " + dialog.Message);
            dialogsShown = Phone.Dialogs.Count;
            if (Phone.ProgressDialogs.Any(p => p.Showing)) Console.WriteLine("progress dialog showing");
            foreach (var n in Phone.Posted.Skip(notificationsShown)) Console.WriteLine("notification: " + n.Title + ": " + n.Text);
            notificationsShown = Phone.Posted.Count;
        }
    }
}
