/*
 * Holds a fixed set of short health tips as MessagesModel objects in one static list shared across
 * the process. PopulateList appends every tip in a set order, each marked with image type 1 and
 * not yet delivered, and nothing in this code removes entries or sets the delivered flag. Because
 * the list is static and never cleared here, the caller of PopulateList decides when the tips
 * exist and how many copies there are.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Handy
{
    /// <summary>
    /// Has only static members, so it serves as a holder for the list and its loader rather than
    /// something to instantiate.
    /// </summary>
    class Messages
    {
        /// <summary>
        /// Starts empty and is filled only when PopulateList runs; as a public mutable static,
        /// every reader and writer in the process sees the same list and the same item instances.
        /// </summary>
        public static List<MessagesModel> NotifyList = new List<MessagesModel>();

        /// <summary>
        /// Appends 35 tips without checking for existing items: a first call gives Count 35, and a
        /// second call gives 70 with every heading repeated, so callers must call it once or clear
        /// the list first.
        /// </summary>
        public static void PopulateList()
        {
            // Insertion order is list order: index 0 is this water tip and index 34 is the closing
            // water tip, so any code that picks tips by index depends on this sequence.
            NotifyList.Add(new MessagesModel { MainHeading = "Water", Content = "Don’t forget to drink 8-10 glasses a day!", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Fresh Fruits", Content = "Eat fresh fruits every day!", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Sleep is good", Content = "You need at least 6-8 hours of sleep   every day! ", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Too much of Screen time is not Good", Content = "Limit your TV watching, or video gaming, or using cell phones to no more than two hours per day!", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Active is new Healthy!", Content = "Be physically active every day.", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Bakery Products-Too Much Bad Fat", Content = "Avoid eating too many bakery products like bakery biscuits/samosas/ patties etc. It has bad type of fat. ", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Eat your Fruit and Veggies", Content = "Don't forget to eat at least one fruit and two vegetables today! ", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Sleep Time", Content = "Make sure you sleep 6-8 hours a day for your body to be strong! ", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "TV watching and other screen activities", Content = "Did you know, people who watch TV or use phone during a meal consume more calories than those who don’t? You don’t want to get fat!", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Sunshine is good for you", Content = "You need sunlight for more vitamin D production in your body. Go out and play!", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Milk", Content = "Drink milk every day to become taller nd have healthy bones! ", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Fruit instead of Junk food", Content = "Grab a fresh seasonal fruit instead of snacking on chips or cookies!", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Dinner and Bedtime", Content = "Eat dinner at least 3 hours before going to bed. You will have a good sleep.", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "TV watching", Content = "Keep a distance of at least 4 feet between you and the television for safe vision", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Playing sports/games outdoor", Content = "Are you busy in outdoor physical activity for at least two and a half hrs a week?", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Variety is Healthy", Content = "Remember to eat variety of foods to ensure a healthy diet!", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Add colours to your Plate", Content = "Let Fruits and vegetables add colour & variety to your plate!", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Good night Sleep", Content = "Avoid screen time or any other activity before going to bed to have a good night  sleep ", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Be Fit", Content = "Did you know you need to work out for one hour every day to be physically fit?", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Fish is Healthy", Content = "Eating fish is healthy and yummy too! Did you eat fish this week?", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Raw Veggies", Content = "Eat fresh raw vegetables such as cucumbers, tomatoes, carrots in salads. ", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Sleep helps Digestion", Content = "Sleeping helps the digestive system to rest while sleep", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Avoid Sweets and Caffiene", Content = "Avoid sugary and caffeinated drinks.", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Green is Healthy", Content = "Make sure you include green leafy vegetables in your daily diet.", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Eat and Sleep Duration", Content = "Eat your last meal at least 2 hours before you sleep.", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Physical Activity with Family", Content = "Pick on a sport activity that everyone in your home likes and make it a family activity every week!", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Portion size", Content = "While eating out watch out for portion sizes!", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Don’t Peel the Skin", Content = "Try to eat at least one fruit or vegetable with skin", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Exercise makes your mind strong", Content = "Did you know that exercising everyday improves your memory and attention span  as well as multitasking skills?", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Baked Vs. Fried Food", Content = "Replace fried food with steamed or baked food! Much healthier for the whole family! ", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Wholesome is Awesome", Content = "Eat more whole grains bran bread, multigrain, whole wheat roti etc.", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Sugary and refined Snacks", Content = "Sugary snacks give only short term energy leaving you feeling even more tired and hungry.", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Fresh Is More Nutritious", Content = "Drink fresh fruit juices instead of cold drinks & commercially packed juices", ImgeType = "1", isDelivered = false });
            NotifyList.Add(new MessagesModel { MainHeading = "Breakfast", Content = "Breakfast is the most important meal of the day in order to give you energy and help you think and learn. Have you had your breakfast yet?", ImgeType = "1", isDelivered = false });
            // This is the last entry, and every existing entry uses image type "1" and isDelivered
            // false.
            NotifyList.Add(new MessagesModel { MainHeading = "Water is Vital", Content = "Drink as much water as possible throughout the day!", ImgeType = "1", isDelivered = false });
        }


        
    }

    /// <summary>
    /// Plain data holder with auto-properties and no validation; each property is null or false
    /// until set, as the initializers in PopulateList do for all four.
    /// </summary>
    public class MessagesModel
    {
        /// <summary>
        /// Short title of a tip; nothing enforces uniqueness, and a repeated PopulateList call
        /// gives duplicate headings.
        /// </summary>
        public string MainHeading { get; set; }
        /// <summary>
        /// Full tip text, stored exactly as written, including the trailing or doubled spaces in
        /// some entries.
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// Defaults to false, and every entry here starts false; because NotifyList holds shared
        /// instances, setting it on one item is visible to every reader of the list.
        /// </summary>
        public bool isDelivered { get; set; }
        /// <summary>
        /// Stored as a string, not a number; every tip in PopulateList uses "1".
        /// </summary>
        public string ImgeType { get; set; }
    }
}
