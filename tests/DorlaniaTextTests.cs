/*
 * Tests the DORLANIA text utilities: markup filtering, random keys, the two string encryptions,
 * the legacy input checks and regular expressions, the XML record file helpers, file system
 * listing and copying, a compact date format, hexadecimal digits of pi and Chinese character
 * detection. Most checks are direct value comparisons. The XML test is one sequence of edits to
 * the same file, so later expectations depend on every earlier call. GetRadomData keeps static key
 * state that its test restores with Reset, and the date test swaps the thread culture inside
 * try/finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using DORLANIA.Common;
using DORLANIA.SAPLib;
using DORLANIA.Security;
using DORLANIA.Xml;
using Xunit;
using Regular = DORLANIA.RegularCommand.RegularCommand;

namespace Tests
{
    public class DorlaniaTextTests
    {
        [Fact]
        public void FilterReplacesMarkup()
        {
            // Each of the ten punctuation and markup characters becomes a Chinese word, while the
            // letters between them stay in place.
            Assert.Equal("a逗号b句号c小于d大于e等于f引号g双引号h与号i分号j百分号", Filter.filter("a,b.c<d>e=f'g\"h&i;j%"));
        }

        [Fact]
        public void RandomDataUsesKeyAndLength()
        {
            // Reset restores the default key and a length of 10. The static state is reset again
            // at the end so that other tests do not see the changed key.
            GetRadomData.Reset();
            string value = GetRadomData.GetRandomNumber();
            Assert.Equal(10, value.Length);
            Assert.All(value, c => Assert.Contains(c, GetRadomData.Current_Key));

            // A two-letter key and a length of 30 must give exactly 30 characters drawn only from
            // that key.
            GetRadomData.Current_Key = "AB";
            GetRadomData.Current_KeyLength = 30;
            Assert.Matches("^[AB]{30}$", GetRadomData.GetRandomNumber());
            GetRadomData.Reset();
        }

        [Fact]
        public void SelfDefinedEncryptRoundTrips()
        {
            // Each level must round-trip text containing non-ASCII characters, using the same key
            // on both sides.
            foreach (string level in new[] { "1", "2", "3" })
            {
                string secret, plain;
                Assert.True(SelfDefinedEncrypt.SecStrBySelf("Hello, 世界", level, "k", out secret));
                Assert.NotEqual("Hello, 世界", secret);
                Assert.True(SelfDefinedEncrypt.DeSecStrBySelf(secret, level, "k", out plain));
                Assert.Equal("Hello, 世界", plain);
            }
            // A 300-character input checks that longer text also survives level 1.
            string longText = new string('a', 300), longSecret, longPlain;
            Assert.True(SelfDefinedEncrypt.SecStrBySelf(longText, "1", "k", out longSecret));
            Assert.True(SelfDefinedEncrypt.DeSecStrBySelf(longSecret, "1", "k", out longPlain));
            Assert.Equal(longText, longPlain);
            string outPara;
            // Empty input fails and leaves a message in the static LastErrorMsg; decrypting empty
            // text fails the same way.
            Assert.False(SelfDefinedEncrypt.SecStrBySelf("", "1", "k", out outPara));
            Assert.Equal("Error InParameters is 0 Length", SelfDefinedEncrypt.LastErrorMsg);
            Assert.False(SelfDefinedEncrypt.DeSecStrBySelf("", "1", "k", out outPara));
        }

        [Fact]
        public void SymmetricEncryptionRoundTrips()
        {
            string secret = SymmetircEncryptionMethodsFull.Encrypt("plain text", "password", "salty salt");
            Assert.NotEqual("plain text", secret);
            Assert.Equal("plain text", SymmetircEncryptionMethodsFull.Decrypt(secret, "password", "salty salt"));
            // An empty password or a null salt is refused with ArgumentException. Decrypting with
            // the wrong password throws CryptographicException instead of returning wrong text.
            Assert.Throws<ArgumentException>(() => SymmetircEncryptionMethodsFull.Encrypt("x", "", "salty salt"));
            Assert.Throws<ArgumentException>(() => SymmetircEncryptionMethodsFull.Decrypt(secret, "password", null));
            Assert.Throws<CryptographicException>(() => SymmetircEncryptionMethodsFull.Decrypt(secret, "other", "salty salt"));
        }

        [Fact]
        public void OldSapLibChecksInput()
        {
            // The bytes of abc always map to this fixed digit string, and empty input throws.
            Assert.Equal("14418015260210791762141506312540225127114", OldSapLibMethod.Encrypt(System.Text.Encoding.ASCII.GetBytes("abc")));
            Assert.ThrowsAny<Exception>(() => OldSapLibMethod.Encrypt(new byte[0]));
            // User names allow letters and digits but not an underscore or an empty string.
            // Passwords reject spaces, the number check accepts digits and a dot, and
            // checkSmallInvalidInput is false when an apostrophe is present.
            Assert.True(OldSapLibMethod.checkUserName("user1"));
            Assert.False(OldSapLibMethod.checkUserName("user_1"));
            Assert.False(OldSapLibMethod.checkUserName(""));
            Assert.True(OldSapLibMethod.checkPwd("Abc123"));
            Assert.False(OldSapLibMethod.checkPwd("abc 123"));
            Assert.False(OldSapLibMethod.checkAllInvalidInput("a@b"));
            Assert.True(OldSapLibMethod.checkCharOnlyForNumber("12.5"));
            Assert.False(OldSapLibMethod.checkCharOnlyForNumber("12a"));
            Assert.False(OldSapLibMethod.checkSmallInvalidInput("it's"));
            Assert.True(OldSapLibMethod.checkSmallInvalidInput("its"));
        }

        [Fact]
        public void RegularCommandMatches()
        {
            // IsEmail must match the whole string, so an address with surrounding text fails, and
            // null returns false.
            Assert.True(Regular.IsEmail("someone@example.com"));
            Assert.False(Regular.IsEmail("someone"));
            Assert.False(Regular.IsEmail("to: someone@example.com!"));
            Assert.False(Regular.IsEmail(null));
            // The last two arguments are the minimum and maximum length: abcd exceeds 3, and a
            // minimum above the maximum rejects even a valid string.
            Assert.True(Regular.IsValidLengthEnglishChar("abc", 1, 3));
            Assert.False(Regular.IsValidLengthEnglishChar("abcd", 1, 3));
            Assert.False(Regular.IsValidLengthEnglishChar("abc", 3, 1));
            Assert.True(Regular.IsNumber("0123"));
            Assert.False(Regular.IsNumber("12a"));
            // Every character must be Chinese, so a single Latin letter fails the check.
            Assert.True(Regular.IsChineseChar("中文"));
            Assert.False(Regular.IsChineseChar("中a"));
            Assert.True(Regular.IsEnglishChar("Abc"));
            Assert.True(Regular.IsEnglishCharOrNumber("Abc1"));
            Assert.False(Regular.IsEnglishCharOrNumber("Abc-1"));
        }

        [Fact]
        public void XmlRecordFile()
        {
            // Starts from an empty records root. Each step below changes this file, so later
            // expectations follow from the earlier edits.
            string file = Path.Combine(Host.NewFolder(), "records.xml");
            File.WriteAllText(file, "<records />");
            Assert.True(OldSelfDefined.addNodeAndAttribute(file, "item", "apple", "id", "1"));
            // With or without the parent-node variant, the three items come back in insertion
            // order.
            Assert.True(OldSelfDefined.addNodeAndAttributeWithoutParentNode(file, "item", "pear", "id", "2"));
            Assert.True(OldSelfDefined.addNodeAndAttribute(file, "item", "plum", "id", "3"));

            string[] texts;
            Assert.True(OldSelfDefined.FindALlNodeText(file, "item", out texts));
            Assert.Equal(new[] { "apple", "pear", "plum" }, texts);
            string first;
            Assert.True(OldSelfDefined.retriveObjForFirst(file, "item", out first));
            Assert.Equal("apple", first);
            Assert.True(OldSelfDefined.checkValueExist(file, "item", "pear"));
            Assert.False(OldSelfDefined.checkValueExist(file, "item", "fig"));
            string id;
            Assert.True(OldSelfDefined.GetAttributeWithNodeValue(file, "item", "pear", "id", out id));
            Assert.Equal("2", id);

            // Index 1 is the second item, pear, whose id becomes 9; index 5 is past the three
            // items and fails.
            Assert.True(OldSelfDefined.writeAttribute(file, "item", "id", "9", 1));
            Assert.False(OldSelfDefined.writeAttribute(file, "item", "id", "9", 5));
            string[] ids;
            Assert.True(OldSelfDefined.GetAttributeWithAllNode(file, "item", "id", out ids));
            Assert.Equal(new[] { "1", "9", "3" }, ids);

            // Only the first item's text changes to banana; the third stays plum, as the later
            // reads show.
            Assert.True(OldSelfDefined.SaveWithChangeNodeValue(file, "item", "banana"));
            Assert.True(OldSelfDefined.retriveObjForSpecfied(file, "item", 0, out first));
            Assert.Equal("banana", first);

            // Deleting banana by its text and pear by its id 9 leaves only plum.
            Assert.True(OldSelfDefined.DeleteNode(file, "item", "banana"));
            Assert.True(OldSelfDefined.DeleteAllNodeByParentNodeAttribute(file, "item", "id", "9"));
            Assert.True(OldSelfDefined.retriveObjForMulti(file, "item", out texts));
            Assert.Equal(new[] { "plum" }, texts);
            Assert.True(OldSelfDefined.retriveObjForFirst(file, "item", out first));
            Assert.Equal("plum", first);

            // The parent-node variant adds nodes that the name lookups find by text and attribute.
            // The second one is added and then deleted again.
            Assert.True(OldSelfDefined.addNodeAndAttributeWithParentNode(file, "group", "name", "child", "lang", "en"));
            string lang;
            Assert.True(OldSelfDefined.GetAttributeWithNodeValue(file, "name", "child", "lang", out lang));
            Assert.Equal("en", lang);
            Assert.True(OldSelfDefined.addNodeAndAttributeWithParentNode(file, "group", "name", "nested", "lang", "de"));
            Assert.True(OldSelfDefined.DeleteNode(file, "name", "nested"));
            Assert.False(OldSelfDefined.checkValueExist(file, "name", "nested"));

            ComboBox combo = new ComboBox();
            // The combo box is filled from the item nodes' texts, so only plum appears and the
            // name nodes are left out.
            XmlUtility.DynamicalGenForCombo(file, "item", combo);
            Assert.Equal(new object[] { "plum" }, combo.Items.Cast<object>().ToArray());

            string missing = Path.Combine(Path.GetDirectoryName(file), "missing.xml");
            // On a missing file most helpers return false, but SaveWithChangeNodeValue lets the
            // IOException through.
            Assert.False(OldSelfDefined.addNodeAndAttribute(missing, "item", "x", "id", "1"));
            Assert.False(OldSelfDefined.checkValueExist(missing, "item", "x"));
            Assert.False(OldSelfDefined.FindALlNodeText(missing, "item", out texts));
            Assert.False(OldSelfDefined.retriveObjForMulti(missing, "item", out texts));
            Assert.False(OldSelfDefined.DeleteNode(missing, "item", "x"));
            Assert.ThrowsAny<IOException>(() => OldSelfDefined.SaveWithChangeNodeValue(missing, "item", "x"));
        }

        [Fact]
        public void IOListsAndCopies()
        {
            // Two files at the top level and two in sub, one of each extension per level, so the
            // counts tell recursive listing from flat listing.
            string src = Host.NewFolder();
            File.WriteAllText(Path.Combine(src, "a.txt"), "a");
            File.WriteAllText(Path.Combine(src, "b.log"), "b");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "sub", "c.log"), "c");
            File.WriteAllText(Path.Combine(src, "sub", "d.txt"), "d");

            List<string> files = new List<string>();
            // Results are appended to the list passed in, so it is cleared between calls: 2 files
            // flat, 4 recursive.
            IO.GetFileCountInDirectory(src, files, false);
            Assert.Equal(2, files.Count);
            files.Clear();
            IO.GetFileCountInDirectory(src, files, true);
            Assert.Equal(4, files.Count);
            files.Clear();
            // The pattern also applies in subfolders, giving b.log and c.log. A missing folder
            // adds nothing, so the count stays 2.
            IO.GetAllFile(src, "*.log", files);
            Assert.Equal(new[] { "b.log", "c.log" }, files.Select(Path.GetFileName).OrderBy(f => f).ToArray());
            IO.GetAllFile(Path.Combine(src, "none"), "*", files);
            Assert.Equal(2, files.Count);

            string dest = Path.Combine(Host.NewFolder(), "copy");
            IO.FileCopy(src, dest, true);
            Assert.Equal("c", File.ReadAllText(Path.Combine(dest, "sub", "c.log")));
            string patterned = Path.Combine(Host.NewFolder(), "copy");
            // With a pattern, only matching files are copied, at every level of the tree.
            IO.FileCopy(src, patterned, true, true, "*.log");
            Assert.False(File.Exists(Path.Combine(patterned, "a.txt")));
            Assert.True(File.Exists(Path.Combine(patterned, "b.log")));
            Assert.True(File.Exists(Path.Combine(patterned, "sub", "c.log")));
            Assert.False(File.Exists(Path.Combine(patterned, "sub", "d.txt")));

            string nowhere = Path.Combine(Host.NewFolder(), "out");
            // A missing source throws ArgumentException, yet the destination folder has already
            // been created by then.
            Assert.Throws<ArgumentException>(() => IO.FileCopy(Path.Combine(src, "none"), nowhere, false));
            Assert.True(Directory.Exists(nowhere));

            Assert.Equal("b.txt", IO.GetFileNameFromAbsPath("C:\\a\\b.txt"));
            Assert.True(IO.IsDirectory(src));
            Assert.False(IO.IsDirectory(Path.Combine(src, "a.txt")));
            // A missing path throws in both IsDirectory and GetParentDirName rather than returning
            // a default.
            Assert.ThrowsAny<Exception>(() => IO.IsDirectory(Path.Combine(src, "none")));
            Assert.Throws<ArgumentException>(() => IO.GetParentDirName(Path.Combine(src, "none")));

            MemoryStream output = new MemoryStream();
            // PushData copies everything from the input stream to the output.
            IO.PushData(new MemoryStream(new byte[] { 1, 2, 3 }), output);
            Assert.Equal(new byte[] { 1, 2, 3 }, output.ToArray());
        }

        [Fact]
        public void DateTimeToNatoStyleAndBack()
        {
            string text;
            // The format is day, hour and minute as two digits each, then the abbreviated month
            // and a two-digit year: 7 March 2024 09:05 UTC becomes 070905Mar24.
            Assert.True(Self_DateTime.CreateStringFromDateTime(new DateTime(2024, 3, 7, 9, 5, 0, DateTimeKind.Utc), out text));
            Assert.Equal("070905Mar24", text);
            DateTime back;
            // Parsing treats the text as UTC and returns local time, so converting back to UTC
            // gives 09:05.
            Assert.True(Self_DateTime.CreateDateTimeFromString(text, out back));
            Assert.Equal(new DateTime(2024, 3, 7, 9, 5, 0), back.ToUniversalTime());
            Assert.Equal(DateTimeKind.Local, back.Kind);
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // ar-SA defaults to a non-Gregorian calendar, so this checks that parsing still yields
            // March 2024 under it. The culture is restored in finally.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ar-SA");
            try
            {
                Assert.True(Self_DateTime.CreateDateTimeFromString(text, out back));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(new DateTime(2024, 3, 7, 9, 5, 0), back.ToUniversalTime());
            // Empty text returns false, but a string that is too short throws.
            Assert.False(Self_DateTime.CreateDateTimeFromString("", out back));
            Assert.ThrowsAny<Exception>(() => Self_DateTime.CreateDateTimeFromString("0709", out back));
        }

        [Fact]
        public void PiHexDigits()
        {
            // Calculate returns count hexadecimal digits of pi after the point, starting at the
            // given offset, so the second call continues where the first ends.
            Assert.Equal("243F6A8885", Pi.Calculate(0, 10));
            Assert.Equal("A308D31319", Pi.Calculate(10, 10));
            // A negative start is refused, and so is a count of 5, while 10 is accepted.
            Assert.Throws<ArgumentException>(() => Pi.Calculate(-1, 10));
            Assert.Throws<ArgumentException>(() => Pi.Calculate(0, 5));
        }

        [Fact]
        public void CharExchangeFindsChineseAndRoundTrips()
        {
            // One Chinese character anywhere in the string is enough, and GetBytes and GetString
            // round-trip plain ASCII text.
            Assert.True(CharExchange.IsHasChineseChar("abc中"));
            Assert.False(CharExchange.IsHasChineseChar("abc"));
            Assert.Equal("text 123", CharExchange.GetString(CharExchange.GetBytes("text 123")));
        }
    }
}
