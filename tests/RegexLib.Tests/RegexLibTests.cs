using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using org.structs.root.Logging;
using Xunit;

namespace RegexLib.Tests
{
    public class RegexLibTests
    {
        static Regex Create(string name) =>
            (Regex)Activator.CreateInstance(typeof(CH_ZIP).Assembly.GetType("org.structs.root.Logging." + name, true));

        // Each match as its group numbers with every capture's index and length.
        static string Describe(Regex regex, string input) =>
            string.Join("\n", regex.Matches(input).Select(m => string.Join(" ", regex.GetGroupNumbers().Select(n =>
                regex.GroupNameFromNumber(n) + ":" + string.Join(",", m.Groups[n].Captures.Select(c => c.Index + "+" + c.Length))))));

        [Theory]
        [InlineData("ALPHA", "a1B", "a", "B")]
        [InlineData("ALPHA_NUMERIC", "a-1", "a", "1")]
        [InlineData("APACHE_LOG", "127.0.0.1 - - [10/Oct/2000:13:55:36 -0700] \"GET /a.gif HTTP/1.0\" 200 2326 \"http://x/\" \"Mozilla\"\n10.1.2.3 - - [11/Oct/2000:01:02:03 +0100] \"POST /b HTTP/1.1\" 404 0 \"-\" \"curl\"", "127.0.0.1 - - [10/Oct/2000:13:55:36 -0700] \"GET /a.gif HTTP/1.0\" 200 2326 \"http://x/\"", "10.1.2.3 - - [11/Oct/2000:01:02:03 +0100] \"POST /b HTTP/1.1\" 404 0 \"-\"")]
        [InlineData("BE_VAT", "BE0123.456.789 BE0123456789", "BE0123.456.789", "BE0123456789")]
        [InlineData("CH_ZIP", "8000 Zurich, 3000 Bern, 0123 12345", "8000", "3000")]
        [InlineData("CHAR_DOUBLED", "'a''b' and 'c'", "'a''b'", "'c'")]
        [InlineData("CHAR_ESCAPED", "'it\\'s' and 'x'", "'it\\'s'", "'x'")]
        [InlineData("COLOR_HEX", "ab cd", "", "", "", "")]
        [InlineData("CR", "a\rb\r\nc", "\r", "\r")]
        [InlineData("CR_LF", "a\r\nb\nc\r", "\r\n", "\n")]
        [InlineData("CREDIT_CARD", "4111111111111111 5500000000000004 1234", "4111111111111111", "5500000000000004")]
        [InlineData("CREDIT_CARD_AMERICAN_EXPRESS", "378282246310005 371449635398431 4111111111111111", "378282246310005", "371449635398431")]
        [InlineData("CREDIT_CARD_BASIC", "4111 1111 1111 1111 and 5500-0000-0000-0004", "4111 1111 1111 1111", "5500-0000-0000-0004")]
        [InlineData("CREDIT_CARD_DINERS_CLUB", "30569309025904 38520000023237 4111111111111111", "30569309025904", "38520000023237")]
        [InlineData("CREDIT_CARD_DISCOVER", "6011111111111117 6500000000000002 6012111111111111", "6011111111111117", "6500000000000002")]
        [InlineData("CREDIT_CARD_JCB", "3530111333300000 213100000000000 1234", "3530111333300000", "213100000000000")]
        [InlineData("CREDIT_CARD_MASTER_CARD", "5555555555554444 5105105105105100 5605105105105100", "5555555555554444", "5105105105105100")]
        [InlineData("CREDIT_CARD_VISA", "4111111111111 4012888888881881 5111111111111111", "4111111111111", "4012888888881881")]
        [InlineData("CSS", "h1, h2\r\n{\r\ncolor: red;\r\n}\r\np\r\n{\r\nmargin: 0;\r\n}", "h1, h2\r\n{\r\ncolor: red;\r\n}", "\r\np\r\n{\r\nmargin: 0;\r\n}")]
        [InlineData("CSS_COMMENT", "a /* one */ b /* two */", "/* one */", "/* two */")]
        [InlineData("CSV", "a;\"b;c\";\"d\"\"e\"", "a", ";\"b;c\"", ";\"d\"\"e\"", "")]
        [InlineData("CSV2", "\"a\",\"b\"\"c\",d", "a", "b\"\"c")]
        [InlineData("CSV3", "a,\"b,c\",d", "a", "\"b,c\"", "d")]
        [InlineData("DE_PHONE_DIN_5008", "+49 30 1234567-89 und +49 89 765432", "+49 30 1234567-89", "+49 89 765432")]
        [InlineData("DE_ZIP", "D-80331 and 10115 and 1234", "D-80331", "10115")]
        [InlineData("EMAIL", "mail john.doe@example.com or jane@mail.example.org now", "john.doe@example.com", "jane@mail.example.org")]
        [InlineData("FILE_EXTENSION", "report.pdf and archive.tar.gz", ".pdf", ".tar.gz")]
        [InlineData("FILE_PATH", "C:\\dir\\file.txt D:\\x", "C:\\", "D:\\")]
        [InlineData("HTTP_HEADER", "Host: x\nAccept: y", "Host:")]
        [InlineData("INTEGER", "12 -34 +5 6.7", "12", "-34", "+5", "6", "7")]
        [InlineData("INTEGER_NEGATIVE", "a-12 b-3 -4", "-12", "-3")]
        [InlineData("INTEGER_POSITIVE", "12 and -3 and 0", "12", "3", "0")]
        [InlineData("LF", "a\nb\r\nc", "\n", "\n")]
        [InlineData("LINK_IN_BODY", "see {h http://a.b} and {h c.d}", "{h http://a.b}", "{h c.d}")]
        [InlineData("LINK_IN_BRACES", "see {h{http://a b} x and {h{c} y", "{h{http://a b} ", "{h{c} ")]
        [InlineData("LINK_IN_TEXT", "go to http://a.com/x and www.b.org.", "http://a.com/x", "www.b.org")]
        [InlineData("LINK_NO_SPACES", "{hhttp://a.b alias} and {hc.d}", "{hhttp://a.b alias}", "{hc.d}")]
        [InlineData("MAC_ADDRESS", "00:1A:2B:3C:4D:5E and 01-23-45-67-89-AB", "00:1A:2B:3C:4D:5E", "01-23-45-67-89-AB")]
        [InlineData("MATCH_ALL", "ab\ncd", "ab", "", "cd", "")]
        [InlineData("MATCH_NONE", "x xx")]
        [InlineData("NATURAL_NUMBER", "7 042 0 -3", "7", "042", "3")]
        [InlineData("NUMBER", "1.5 -2e10 +.3 x7", "1.5", "-2e10", "+.3")]
        [InlineData("NUMBER_HEX", "1aF", "1aF")]
        [InlineData("REAL", "1.5 -2.25 .5 7", "1.5", "2.25")]
        [InlineData("REAL_NEGATIVE", "a-1.5 b-22 3.5", "-1.5", "-22", ".5")]
        [InlineData("REAL_POSITIVE", "1.5 and 22 and -3", "1.5", "22")]
        [InlineData("SASS_SCSS_VARIABLES", "a$main: 1;\nb$pad: 4px;", "$main: 1;", "$pad: 4px;")]
        [InlineData("START_ANY", "ab\ncd", "a")]
        [InlineData("STOP_ANY", "ab\n", "", "")]
        [InlineData("STRING_DOUBLED", "\"a\"\"b\" and \"c\"", "\"a\"\"b\"", "\"c\"")]
        [InlineData("STRING_ESCAPED", "\"a\\\"b\" and \"c\"", "\"a\\\"b\"", "\"c\"")]
        [InlineData("STX_ANCHOR", "#list_1 text #a_b.", "#list_1", "#a_b")]
        [InlineData("STX_CALL_PARAMS", "{cmd{a;b} x {bold y", "{cmd{a;b} ", "{bold ")]
        [InlineData("TIME_SPAN", "1 d 12:30:00 and 2 d 23:59:59", "1 d 12:30:00", "2 d 23:59:59")]
        [InlineData("UK_SOCIAL_SECURITY", "AB123456C and CE654321D and BG123456A", "AB123456C", "CE654321D")]
        [InlineData("URL_SQL_INJECTION", "1%27--", "", "%27", "--", "")]
        [InlineData("US_INSURANCE_MEDICARE_NUMBER", "A123456789B and 987654321C", "A123456789B", "987654321C")]
        [InlineData("US_STATES", "NY CA TX", "NY", "CA", "TX")]
        [InlineData("XML_CDATA_INJECTION", "<a> é <b>", "<a> ", " <b>")]
        [InlineData("XML_ELEMENT", "<a href=\"x\">link</a> <b id=\"y\">bold</b>", "<a href=\"x\">link</a>", "<b id=\"y\">bold</b>")]
        [InlineData("XSD_DURATION", "P1Y2M3DT4H5M6S and -PT5M", "P1Y2M3DT4H5M6S", "PT5M")]
        [InlineData("XTX_IMAGE", "{ga.png }) {gb }", "{ga.png ", "{gb ")]
        [InlineData("YOU_TUBE", "https://www.youtube.com/watch?v=abc and youtu.be/xyz", "https://www.youtube.com/watch?v=", "youtu.be/")]
        [InlineData("NAME_INLINE", "x {:name y {:n2\tz {:9a ", "{:name ", "{:n2\t")]
        [InlineData("Sentence", "Hello world. This is it! \"Quoted.\" Next", " ", " ", " ")]
        [InlineData("SINGLE_DECIMAL", "{cmd12 x {bold y", "{cmd12 ", "{bold ")]
        [InlineData("STX_CAMEL_PARAM", "{abcDef x {b y", "{abcDef ", "{b ")]
        [InlineData("STX_IMAGE", "{glink.png x {g{icon.png;12;v} y", "{glink.png ", "{g{icon.png;12;v} ")]
        public void Finds_its_kind_of_text(string name, string input, params string[] expected)
        {
            Assert.Equal(expected, Create(name).Matches(input).Select(m => m.Value));
        }

        [Theory]
        [InlineData("BE_VAT", "BE0123456789")]
        [InlineData("BE_VAT", "x BE1234567890")]
        [InlineData("BE_VAT", "BE0123.456.789 tail")]
        [InlineData("BE_VAT", "BE2123456789 BE012.345.678")]
        [InlineData("CH_ZIP", "8000")]
        [InlineData("CH_ZIP", "0123 12345 a1234 9999")]
        [InlineData("CR", "\ra\r\n\r")]
        [InlineData("CR_LF", "\r\na\rb\nc\r\r\n")]
        [InlineData("LF", "\na\r\nb\n")]
        [InlineData("CSV", "a;b;\"c;d\";\"e\"\"f\"")]
        [InlineData("CSV", "\"unclosed;x;;")]
        [InlineData("CSV2", "\"a\",\"b\"\"c\",d")]
        [InlineData("CSV2", "x\"y\",\"\"\"")]
        [InlineData("CSV3", "a,\"b,c\",d")]
        [InlineData("CSV3", "\"x\" y,z,")]
        [InlineData("CSV3", "\"open")]
        [InlineData("CSV3", "abc")]
        [InlineData("FILE_EXTENSION", "file.tar.gz x.(1)~")]
        [InlineData("FILE_EXTENSION", ".a.b. a..b x.-")]
        [InlineData("FILE_PATH", "C:\\dir\\file.txt")]
        [InlineData("FILE_PATH", "\\\\server\\share C:\\")]
        [InlineData("FILE_PATH", "x C:\\a\\b<c \\a|b")]
        [InlineData("LINK_NO_SPACES", "{hhttp://a} b {hx y}")]
        [InlineData("LINK_NO_SPACES", "{h} {h x} {hab")]
        [InlineData("MATCH_ALL", "ab\ncd\n")]
        [InlineData("MATCH_NONE", "x")]
        [InlineData("START_ANY", "\nab")]
        [InlineData("STOP_ANY", "a\n\n")]
        [InlineData("STX_ANCHOR", "#list_1 x")]
        [InlineData("STX_ANCHOR", " #a_b_c. x#no #abc")]
        [InlineData("STX_ANCHOR", "\n#a_ #b")]
        [InlineData("TIME_SPAN", "12 d 23:59:59")]
        [InlineData("TIME_SPAN", "1 d 24:00:00 3 d 09:05:07x")]
        [InlineData("TIME_SPAN", "d 1 d 1:00:00 1 d 19:60:00")]
        [InlineData("UK_SOCIAL_SECURITY", "AB123456C")]
        [InlineData("UK_SOCIAL_SECURITY", "BG123456A ZZ123456D")]
        [InlineData("UK_SOCIAL_SECURITY", "x CE000000M AB123456E")]
        [InlineData("URL_SQL_INJECTION", "a%27b--c%23d#e%3Bf;'")]
        [InlineData("URL_SQL_INJECTION", "%2 -")]
        [InlineData("US_STATES", "NY CA TX")]
        [InlineData("US_STATES", "WAY AX")]
        [InlineData("XSD_DURATION", "P1Y2M3DT4H5M6.7S")]
        [InlineData("XSD_DURATION", "-PT5M xP1Y")]
        [InlineData("XSD_DURATION", "P PT P1DT")]
        [InlineData("NAME_INLINE", "x {:name y")]
        [InlineData("NAME_INLINE", "{:1a {:_x\t{:ab")]
        [InlineData("NAME_INLINE", "{:\u00E99 z")]
        [InlineData("Sentence", "Hello world. This is it")]
        [InlineData("Sentence", "Hi! \"Quoted.\" Next")]
        [InlineData("Sentence", "a. \u00BB b x?  \"y end. ")]
        [InlineData("SINGLE_DECIMAL", "{cmd12 x")]
        [InlineData("SINGLE_DECIMAL", "{12 {a{b3 c")]
        [InlineData("SINGLE_DECIMAL", "{abc \n{9\t")]
        [InlineData("STX_CAMEL_PARAM", "{abcDef x")]
        [InlineData("STX_CAMEL_PARAM", "{a {A b")]
        [InlineData("STX_CAMEL_PARAM", "{ab{c d")]
        [InlineData("STX_IMAGE", "{glink.png x")]
        [InlineData("STX_IMAGE", "{g{icon.png;12;v;30} ")]
        [InlineData("STX_IMAGE", "{g{a\u00B4;b} {g ")]
        [InlineData("STX_IMAGE", "{g{x;;;}y ")]
        public void Own_runner_matches_as_the_engine_does(string name, string input)
        {
            Regex regex = Create(name);
            object factory = typeof(Regex).GetField("factory", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(regex);
            Assert.Equal(typeof(CH_ZIP).Assembly, factory.GetType().Assembly);
            Assert.Equal(Describe(new Regex(regex.ToString(), regex.Options), input), Describe(regex, input));
        }
    }
}
