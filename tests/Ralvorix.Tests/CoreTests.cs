using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using Ralvorix.Core.Collections.Chains;
using Ralvorix.Core.Converters;
using Ralvorix.Core.Converters.Dates;
using Ralvorix.Core.Converters.Strings;
using Ralvorix.Core.Counters;
using Ralvorix.Core.Filters;
using Ralvorix.Core.Filters.StringFilters;
using Ralvorix.Core.Hashing;
using Ralvorix.Core.IpAddresses;
using Ralvorix.Core.Limits;
using Ralvorix.Core.Logging;
using Ralvorix.Core.SerialNumbers;
using Xunit;

namespace Ralvorix.Tests
{
    internal sealed class RecordingLogger : ILogger
    {
        public readonly List<(LogLevel Level, string Message, Exception Error)> Entries =
            new List<(LogLevel, string, Exception)>();

        public void Log(LogLevel level, string message, Exception e = null) => Entries.Add((level, message, e));
    }

    public class ChainTests
    {
        [Fact]
        public void ListChainKeepsInsertionOrderAndDuplicates()
        {
            var chain = new ListChain<int>();
            Assert.Equal(0, chain.GetFirst());
            chain.AddLast(2); chain.AddFirst(1); chain.AddLast(2);
            Assert.Equal(new[] { 1, 2, 2 }, chain);
            Assert.Equal(1, chain.GetFirst());
        }

        [Fact]
        public void OrderedSetChainIgnoresDuplicateAddLastAndMovesOnAddFirst()
        {
            var chain = new OrderedSetChain<int>();
            Assert.Equal(0, chain.GetFirst());
            chain.AddLast(1); chain.AddLast(2); chain.AddLast(1);
            Assert.Equal(new[] { 1, 2 }, chain);
            chain.AddFirst(2);
            Assert.Equal(new[] { 2, 1 }, chain);
            Assert.Equal(2, chain.GetFirst());
        }

        [Fact]
        public void ConverterChainConvertsBeforeAddingToInnerChain()
        {
            var chain = new ConverterChain<string>(new Truncator(2));
            chain.AddLast("abc"); chain.AddFirst("xyz"); chain.AddLast("abd");
            Assert.Equal(new[] { "xy", "ab", "ab" }, chain);
            Assert.Equal("xy", chain.GetFirst());

            var inner = new OrderedSetChain<string>();
            var wrapped = new ConverterChain<string>(new Truncator(2), inner);
            wrapped.AddLast("abc"); wrapped.AddLast("abd");
            Assert.Equal(new[] { "ab" }, inner);
            Assert.Equal(new[] { "ab" }, wrapped);
        }

        [Fact]
        public void FilteredChainDropsMatchingItems()
        {
            var chain = new FilteredChain<string>(new SimpleStringFilter(new[] { "bad" }));
            chain.AddLast("ok"); chain.AddLast("bad"); chain.AddFirst("bad"); chain.AddFirst("first");
            Assert.Equal(new[] { "first", "ok" }, chain);
            Assert.Equal("first", chain.GetFirst());

            var inner = new ListChain<string>();
            new FilteredChain<string>(new DummyFilter<string>(false), inner).AddLast("kept");
            new FilteredChain<string>(new DummyFilter<string>(true), inner).AddFirst("dropped");
            Assert.Equal(new[] { "kept" }, inner);
        }
    }

    public class ConverterTests
    {
        private static readonly DateTime SqlMin = (DateTime)SqlDateTime.MinValue;
        private static readonly DateTime SqlMax = (DateTime)SqlDateTime.MaxValue;

        [Fact]
        public void SqlDateNormalizerConvertClampsToSqlRange()
        {
            var n = new SqlDateNormalizer();
            var inRange = new DateTime(2020, 5, 6, 7, 8, 9);
            Assert.Equal(SqlMin, n.Convert(DateTime.MinValue));
            Assert.Equal(SqlMax, n.Convert(DateTime.MaxValue));
            Assert.Equal(inRange, n.Convert(inRange));
            Assert.Equal(SqlMin, n.Convert((DateTime?)DateTime.MinValue));
            Assert.Equal(inRange, n.Convert((DateTime?)inRange));
            Assert.Null(n.Convert((DateTime?)null));
        }

        [Fact]
        public void SqlDateNormalizerVerifyReturnsNullOutOfRange()
        {
            var n = new SqlDateNormalizer();
            Assert.Null(n.Verify(SqlMin.AddTicks(-1)));
            Assert.Null(n.Verify(SqlMax.AddTicks(1)));
            Assert.Null(n.Verify(null));
            Assert.Equal(SqlMin, n.Verify(SqlMin));
            Assert.Equal(SqlMax, n.Verify(SqlMax));
        }

        [Fact]
        public void DictionaryConverterMapsKnownKeysOnceAndPassesOthers()
        {
            var map = new DictionaryConverter<string>(new Dictionary<string, string> { { "a", "b" }, { "b", "c" } });
            Assert.Equal("b", map.Convert("a"));
            Assert.Equal("c", map.Convert("b"));
            Assert.Equal("z", map.Convert("z"));

            var pair = new DictionaryConverter<int>(1, 2);
            Assert.Equal(2, pair.Convert(1));
            Assert.Equal(3, pair.Convert(3));
        }

        [Fact]
        public void PipedConverterAppliesConvertersInOrder()
        {
            IConverter<string> aToB = new DictionaryConverter<string>("a", "b"), bToC = new DictionaryConverter<string>("b", "c");
            Assert.Equal("c", new PipedConverter<string>(aToB, bToC).Convert("a"));
            Assert.Equal("b", new PipedConverter<string>(bToC, aToB).Convert("a"));
            Assert.Equal("a", new PipedConverter<string>().Convert("a"));
        }

        [Fact]
        public void PadLeadingCharacterConverterPadsOnlyShortStrings()
        {
            var pad = new PadLeadingCharacterConverter('0', 5);
            Assert.Equal("00042", pad.Convert("42"));
            Assert.Equal("00000", pad.Convert(""));
            Assert.Equal("123456", pad.Convert("123456"));
            Assert.Null(pad.Convert(null));
        }

        [Fact]
        public void TruncatorCutsToMaxLength()
        {
            var t = new Truncator(3);
            Assert.Equal("abc", t.Convert("abcdef"));
            Assert.Equal("ab", t.Convert("ab"));
            Assert.Equal("", t.Convert(null));
            Assert.Equal("maxLength", Assert.Throws<ArgumentOutOfRangeException>(() => new Truncator(-1)).ParamName);
        }
    }

    public class FilterTests
    {
        [Fact]
        public void ErrorThrowingFilterThrowsTheGivenException()
        {
            var error = new InvalidOperationException("boom");
            Assert.Same(error, Assert.Throws<InvalidOperationException>(() => new ErrorThrowingFilter<int>(error).IsMatch(1)));
        }

        [Fact]
        public void InvertedFilterNegatesInnerFilter()
        {
            Assert.False(new InvertedFilter<int>(new DummyFilter<int>(true)).IsMatch(1));
            Assert.True(new InvertedFilter<int>(new DummyFilter<int>(false)).IsMatch(1));
        }

        [Fact]
        public void SimpleStringFilterMatchesListedStringsWithComparer()
        {
            var exact = new SimpleStringFilter(new[] { "a", "b", "a" });
            Assert.True(exact.IsMatch("a"));
            Assert.False(exact.IsMatch("A"));
            Assert.False(exact.IsMatch("c"));
            Assert.False(exact.IsMatch(null));

            var ignoreCase = new SimpleStringFilter(new[] { "a" }, StringComparer.OrdinalIgnoreCase);
            Assert.True(ignoreCase.IsMatch("A"));
        }
    }

    public class HashingTests
    {
        [Fact]
        public void GetSha1ReturnsUppercaseHexOfUtf8Bytes()
        {
            var log = new RecordingLogger();
            var hasher = new Sha1Hasher(log);
            Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", hasher.GetSHA1("abc"));
            Assert.Equal("BF15BE717AC1B080B4F1C456692825891FF5073D", hasher.GetSHA1("\u00e9")); // é as UTF-8, not as '?'
            Assert.Empty(log.Entries);
        }

        [Fact]
        public void GetSha1LogsErrorAndReturnsEmptyOnFailure()
        {
            var log = new RecordingLogger();
            Assert.Equal("", new Sha1Hasher(log).GetSHA1(null));
            var entry = Assert.Single(log.Entries);
            Assert.Equal(LogLevel.Error, entry.Level);
            Assert.IsType<ArgumentNullException>(entry.Error);
        }
    }

    public class IpAddressTests
    {
        [Fact]
        public void FactoryBuildsV4AndV6WrappersAndNullForInvalid()
        {
            var v4 = IpAddressWrapperFactory.Build("10.1.2.3");
            Assert.Equal("10.1.2.3", v4.ToString());
            Assert.Equal(10001002003L, v4.ToNumeric());
            var v6 = IpAddressWrapperFactory.Build("fe80::1");
            Assert.Equal("fe80::1", v6.ToString());
            Assert.Null(v6.ToNumeric());
            Assert.Null(IpAddressWrapperFactory.Build("not an ip"));
            Assert.Null(IpAddressWrapperFactory.Build(" "));
            Assert.Null(IpAddressWrapperFactory.Build((string)null));
        }

        [Fact]
        public void IpToNumericUsesThousandsPerOctetAndNullForV6()
        {
            Assert.Equal(192168001010L, IpTools.IPtoIPnumeric("192.168.1.10"));
            Assert.Null(IpTools.IPtoIPnumeric("::1"));
            Assert.Null(IpTools.IPtoIPnumeric("bogus"));
        }

        [Fact]
        public void IsPublicIpIsFalseForPrivateRangesAndInvalid()
        {
            foreach (var ip in new[] { "10.0.0.1", "192.168.0.1", "172.16.0.1", "172.31.255.255", "fc00::1", "fdff::1", "bogus" })
                Assert.False(IpTools.IsPublicIp(ip), ip);
            // Loopback and link-local count as public: that is the code's meaning.
            foreach (var ip in new[] { "8.8.8.8", "172.15.0.1", "172.32.0.1", "192.169.0.1", "127.0.0.1", "2001:db8::1", "fe80::1" })
                Assert.True(IpTools.IsPublicIp(ip), ip);
        }

        [Fact]
        public void IsLoopBackDetectsV4AndV6Loopback()
        {
            foreach (var ip in new[] { "127.0.0.1", "127.9.9.9", "::1" })
                Assert.True(IpTools.IsLoopBack(ip), ip);
            foreach (var ip in new[] { "128.0.0.1", "::2", "1::1", "bogus" })
                Assert.False(IpTools.IsLoopBack(ip), ip);
        }

        [Fact]
        public void IsLinkLocalDetectsV4AndV6LinkLocal()
        {
            foreach (var ip in new[] { "169.254.1.1", "fe80::1", "febf::1" })
                Assert.True(IpTools.IsLinkLocal(ip), ip);
            foreach (var ip in new[] { "169.253.1.1", "170.254.1.1", "fec0::1", "fe00::1", "bogus" })
                Assert.False(IpTools.IsLinkLocal(ip), ip);
        }
    }

    public class LimitAndLoggingTests
    {
        [Fact]
        public void CounterLimitIsOverOnlyWhenCountExceedsLimit()
        {
            Assert.True(new CounterLimit(5, new DummyCounter(6)).IsOverLimit());
            Assert.False(new CounterLimit(5, new DummyCounter(5)).IsOverLimit());
        }

        [Fact]
        public void LevelFilteredLoggerPassesOnlyMatchingEntries()
        {
            var inner = new RecordingLogger();
            var error = new Exception("x");
            new LevelFilteredLogger(new DummyFilter<LogLevel>(true), inner).Log(LogLevel.Info, "kept", error);
            new LevelFilteredLogger(new DummyFilter<LogLevel>(false), inner).Log(LogLevel.Error, "dropped");
            var entry = Assert.Single(inner.Entries);
            Assert.Equal(LogLevel.Info, entry.Level);
            Assert.Equal("kept", entry.Message);
            Assert.Same(error, entry.Error);
        }

        [Fact]
        public void MaximumLogLevelFilterMatchesLevelsAtOrAboveMaximum()
        {
            var filter = new MaximumLogLevelFilter(LogLevel.Warning);
            Assert.False(filter.IsMatch(LogLevel.Info));
            Assert.True(filter.IsMatch(LogLevel.Warning));
            Assert.True(filter.IsMatch(LogLevel.Error));
        }
    }

    public class SerialNumberTests
    {
        [Theory]
        // ACR: "AL" prefix or ET model list -> ET, MM model list -> MM; other models and guards leave it.
        [InlineData("ACR", "al2216w", "ABCDEFGH1234", "0A1B2C3D", "ETABCDEFGH0A1B2C3D1234")]
        [InlineData("ACR", "Acer V223HQL", "ABCDEFGH1234", "0A1B2C3D", "ETABCDEFGH0A1B2C3D1234")]
        [InlineData("ACR", "G246HL", "ABCDEFGH1234", "0A1B2C3D", "MMABCDEFGH0A1B2C3D1234")]
        [InlineData("ACR", "XYZ100", "ABCDEFGH1234", "0A1B2C3D", "ABCDEFGH1234")]
        [InlineData("ACR", "G246HL", "ABCDEFGH123", "0A1B2C3D", "ABCDEFGH123")]
        [InlineData("ACR", "G246HL", "ABCDEFGH1234", "00000000", "ABCDEFGH1234")]
        [InlineData("ACR", "", "ABCDEFGH1234", "0A1B2C3D", "ABCDEFGH1234")]
        // PKB: always ET format when serial and hex are usable.
        [InlineData("PKB", null, "ABCDEFGH1234", "0A1B2C3D", "ETABCDEFGH0A1B2C3D1234")]
        [InlineData("PKB", null, "ABCDEFGH1234", "00000000", "ABCDEFGH1234")]
        // SAM S24?x50: hex bytes decoded as chars (zero bytes skipped) and prefixed.
        [InlineData("SAM", "s24e450", "XYZ", "41424300", "ABCXYZ")]
        [InlineData("SAM", "S24E390", "XYZ", "41424300", "XYZ")]
        [InlineData("SAM", "S24E450", "XYZ", "00000000", "XYZ")]
        // ENC: hex used only when serial is empty.
        [InlineData("ENC", null, "", "0A1B2C3D", "0A1B2C3D")]
        [InlineData("ENC", null, "SER", "0A1B2C3D", "SER")]
        [InlineData("ENC", null, "", "00000000", "")]
        // LEN LT1952P: first character dropped.
        [InlineData("LEN", "lt1952p wide", "V1ABC", null, "1ABC")]
        [InlineData("LEN", "T2224", "V1ABC", null, "V1ABC")]
        // PHL 221S6LCB: 'A' inserted after the third character.
        [InlineData("PHL", "221S6LCB/00", "UK01234", null, "UK0A1234")]
        [InlineData("PHL", "221S6LCB", "UK0", null, "UK0")]
        [InlineData("PHL", "243V5", "UK01234", null, "UK01234")]
        // Unknown manufacturer: unchanged.
        [InlineData("DEL", "G246HL", "ABCDEFGH1234", "0A1B2C3D", "ABCDEFGH1234")]
        public void FixSerialAppliesManufacturerRule(string manufacturer, string model, string serial, string hex, string expected)
        {
            Assert.Equal(expected, MonitorSerialNumberFixes.FixSerial(serial, hex, manufacturer, model));
        }
    }
}
