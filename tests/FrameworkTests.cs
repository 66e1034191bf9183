/*
 * Tests the framework's helpers by building each subject directly and checking what it returns,
 * logs or persists: bulk storage batching, duplicate handling and failure recovery, GPS RMC
 * parsing and formatting, byte and unit conversions, timers and the rate meter, the object pool,
 * mapped configuration and assembly loading. The bulk storage tests share one helper that routes
 * each persisted batch into a queue the test then inspects. Waits on background flushes and ticks
 * mostly poll Wait.Until instead of sleeping a fixed time. The timing tests share a collection
 * that disables parallel runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using SOLRINEX.Framework.Assemblies;
using SOLRINEX.Framework.Config;
using SOLRINEX.Framework.Threads;
using SOLRINEX.Framework.Utils;
using SOLRINEX.Framework.Utils.BulkStorage;
using SOLRINEX.Framework.Utils.Time;
using Xunit;

namespace Solrinex.Tests
{
    /// <summary>
    /// Each test builds a manager around a GenericBulkStorage whose persist delegate records what
    /// is written, then checks when and in what shape batches arrive.
    /// </summary>
    public class BulkStorageTests
    {
        public class Item
        {
            public string Key { get; set; }
            public int Value { get; set; }
        }

        /// <summary>
        /// Duplicates are found by Key alone, so items with equal keys and different values count
        /// as duplicates; HandlesDuplicatesByMode relies on this.
        /// </summary>
        private static readonly IEqualityComparer<Item> ByKey = new KeyedEqualityComparer<Item, string>(i => i.Key);

        /// <summary>
        /// Builds a manager whose storage runs the given persist delegate or, by default, queues
        /// each batch; when persist is supplied, batches may be null because it is never used.
        /// </summary>
        private static BulkStorageManager<Item> Manager(ConcurrentQueue<Item[]> batches, int countThreshold, TimeSpan elapsed,
            DuplicatesHandlingMode mode = DuplicatesHandlingMode.None, Func<Item, Item, Item> resolver = null, Action<IEnumerable<Item>> persist = null)
        {
            // ToArray materializes the enumerable at persist time, so each queued batch is a fixed
            // snapshot.
            var storage = new GenericBulkStorage<Item>(persist ?? (items => batches.Enqueue(items.ToArray())));
            // The comparer is passed only when a duplicate mode is set; the second argument is
            // null here, so the thresholds come from the initializer, while
            // ReadsItsSettingsFromTheBulkStorageSection passes a configuration name in that
            // position.
            return new BulkStorageManager<Item>(storage, null, mode, mode == DuplicatesHandlingMode.None ? null : ByKey, resolver)
            {
                ItemCountThreshold = countThreshold,
                ElapsedTimeThreshold = elapsed
            };
        }

        [Fact]
        public void FlushesWhenTheItemCountIsReached()
        {
            var batches = new ConcurrentQueue<Item[]>();
            // A threshold of 3 with a one-minute limit means only the item count can trigger the
            // flush during the test.
            using (var manager = Manager(batches, 3, TimeSpan.FromMinutes(1)))
            {
                manager.AddItem(new Item { Key = "a" });
                // One single add plus a two-item range reach the threshold together, and the test
                // expects them in one batch in insertion order.
                manager.AddItems(new[] { new Item { Key = "b" }, new Item { Key = "c" } });

                Assert.True(Wait.Until(() => batches.Count == 1));
                Assert.Equal(new[] { "a", "b", "c" }, batches.Single().Select(i => i.Key));
            }
        }

        [Fact]
        public void FlushesWhenTheElapsedTimeIsReached()
        {
            var batches = new ConcurrentQueue<Item[]>();
            var flushedAfter = TimeSpan.Zero;
            var clock = Stopwatch.StartNew();
            // One item never reaches the count threshold of 1000, so only the 300 ms time
            // threshold can flush it.
            using (var manager = Manager(batches, 1000, TimeSpan.FromMilliseconds(300), persist: items =>
            {
                flushedAfter = clock.Elapsed;
                batches.Enqueue(items.ToArray());
            }))
            {
                manager.AddItem(new Item { Key = "a" });

                Assert.True(Wait.Until(() => batches.Count == 1));
                // A busy machine can only delay the flush, never bring it forward.
                Assert.True(flushedAfter >= TimeSpan.FromMilliseconds(250), flushedAfter.ToString());
                Assert.Equal(0, manager.AccumulatedItemsCount);
            }
        }

        [Theory]
        [InlineData(DuplicatesHandlingMode.KeepFirst, "a1,b1")]
        [InlineData(DuplicatesHandlingMode.KeepLast, "b1,a2")]
        [InlineData(DuplicatesHandlingMode.Custom, "b1,a3")]
        public void HandlesDuplicatesByMode(DuplicatesHandlingMode mode, string expected)
        {
            var batches = new ConcurrentQueue<Item[]>();
            // Keeps the key and adds the values, so a1 and a2 merge into a3.
            Func<Item, Item, Item> sum = (first, second) => new Item { Key = first.Key, Value = first.Value + second.Value };
            // With threshold 0 the test expects the items to stay accumulated until Close; the
            // resolver is passed only for Custom.
            var manager = Manager(batches, 0, TimeSpan.FromMinutes(1), mode, mode == DuplicatesHandlingMode.Custom ? sum : null);

            // The keys run a, b, a, so every mode collapses them to two items.
            manager.AddItems(new[] { new Item { Key = "a", Value = 1 }, new Item { Key = "b", Value = 1 }, new Item { Key = "a", Value = 2 } });
            Assert.Equal(2, manager.AccumulatedItemsCount);
            manager.Close();

            // KeepFirst keeps a1 in its place, giving a1,b1; KeepLast keeps a2 after b1; Custom
            // puts the merged a3 after b1 too, so the surviving item takes the later position.
            Assert.Equal(expected, string.Join(",", batches.SelectMany(b => b).Select(i => i.Key + i.Value)));
        }

        [Fact]
        public void CloseFlushesWhatIsLeftAndLogsIt()
        {
            var batches = new ConcurrentQueue<Item[]>();
            using (var trace = new TraceCapture())
            {
                // Threshold 0 keeps the item until Close, which must persist it as exactly one
                // batch.
                var manager = Manager(batches, 0, TimeSpan.FromMinutes(1));
                manager.AddItem(new Item { Key = "a" });
                manager.Close();

                Assert.Single(batches);
                // The expected text holds category, level and a manager name built from the
                // generic type, so changing the log format or that naming breaks this assertion.
                Assert.Equal("[General|Information] Successfully closed BulkStorageManager 'BulkStorageManager<Item>' - all items were persisted.",
                             trace.Find("Successfully closed"));
            }

            // Recovery disabled: the failed batch is discarded and logged as such, not as persisted.
            using (var trace = new TraceCapture())
            {
                // Every persist call throws, so the item can never be stored.
                var storage = new GenericBulkStorage<Item>(items => { throw new InvalidOperationException("storage down"); });
                // Only allowRecovery is set; false makes the manager discard the failed batch
                // instead of retrying it.
                var manager = new BulkStorageManager<Item>(storage, allowRecovery: false);
                manager.AddItem(new Item { Key = "a" });
                manager.Close();

                Assert.StartsWith("[General|Critical] Recovery disabled for BulkStorage 'BulkStorageManager<Item>': 1 items could not be persisted and have been discarded",
                                  trace.Find("Recovery disabled"));
                Assert.Null(trace.Find("Successfully closed", 200));
            }
        }

        [Fact]
        public void AFailingBatchIsBisectedAndOnlyTheBadItemDropped()
        {
            var persisted = new ConcurrentQueue<Item>();
            // Any batch holding the key "bad" fails as a whole, so items reach persisted only
            // through sub-batches that leave it out.
            Action<IEnumerable<Item>> persist = items =>
            {
                if (items.Any(i => i.Key == "bad"))
                    throw new InvalidOperationException("constraint violated");
                items.ToList().ForEach(persisted.Enqueue);
            };

            using (var trace = new TraceCapture())
            using (var manager = Manager(null, 5, TimeSpan.FromMinutes(1), persist: persist))
            {
                manager.AddItems(new[] { "a", "b", "c", "bad", "e" }.Select(k => new Item { Key = k, Value = 7 }).ToList());

                Assert.True(Wait.Until(() => persisted.Count == 4));
                // Sorted so the assertion does not depend on the order in which the split
                // sub-batches are stored.
                Assert.Equal(new[] { "a", "b", "c", "e" }, persisted.Select(i => i.Key).OrderBy(k => k));
                // The dropped item is logged with its properties (EnumerateProperties) to the "Recovery" category.
                Assert.Contains("Key: bad, Value: 7", trace.Find("Found an invalid item"));
            }
        }

        [Fact]
        public void CloseWaitsForTheRecoveryOfAFailedLastBatch()
        {
            var persisted = new ConcurrentQueue<Item>();
            Action<IEnumerable<Item>> persist = items =>
            {
                // Each attempt takes at least 50 ms, so the retries of the split batch take
                // measurable time; if Close returned before they finished, persisted would still
                // be short.
                Thread.Sleep(50);
                if (items.Any(i => i.Key == "bad"))
                    throw new InvalidOperationException("constraint violated");
                items.ToList().ForEach(persisted.Enqueue);
            };

            // With threshold 0 the batch is first written, and fails, only inside Close.
            var manager = Manager(null, 0, TimeSpan.FromMinutes(1), persist: persist);
            manager.AddItems(new[] { "a", "b", "c", "bad", "e" }.Select(k => new Item { Key = k }).ToList());
            manager.Close();

            // No wait here: all four good items must be stored by the time Close returns.
            Assert.Equal(new[] { "a", "b", "c", "e" }, persisted.Select(i => i.Key).OrderBy(k => k));
        }

        [Fact]
        public void RefusesItemsBeyondMaxAccumulatedItems()
        {
            var manager = Manager(new ConcurrentQueue<Item[]>(), 0, TimeSpan.FromMinutes(1));
            // With a cap of 2 and no count flush, the third item would exceed the accumulated
            // limit.
            manager.MaxAccumulatedItems = 2;
            manager.AddItem(new Item { Key = "a" });
            manager.AddItem(new Item { Key = "b" });

            Assert.Throws<BulkStorageException>(() => manager.AddItem(new Item { Key = "c" }));
            manager.Close();
            // Once closed, the manager refuses every further item with the same exception type.
            Assert.Throws<BulkStorageException>(() => manager.AddItem(new Item { Key = "d" }));
        }

        [Fact]
        public void ReadsItsSettingsFromTheBulkStorageSection()
        {
            var storage = new GenericBulkStorage<Item>(items => { });
            var manager = new BulkStorageManager<Item>(storage, "Configured");

            // These values must match the "Configured" entry; a name with no entry makes the
            // constructor throw.
            Assert.Equal(3, manager.ItemCountThreshold);
            Assert.Equal(TimeSpan.FromSeconds(30), manager.ElapsedTimeThreshold);
            Assert.Equal(5, manager.MaxAccumulatedItems);
            Assert.Throws<ConfigurationErrorsException>(() => new BulkStorageManager<Item>(storage, "Missing"));
        }
    }

    /// <summary>
    /// Checks the parsing of RMC-style fields into scaled integers, round trips through ToRMC and
    /// the binary buffer, and the error flags set for malformed input.
    /// </summary>
    public class GpsTests
    {
        /// <summary>
        /// In order: status, latitude in degrees and minutes, hemisphere, longitude, hemisphere,
        /// speed in knots and course.
        /// </summary>
        private const string Rmc = "A,2919.1001,N,12100.0876,W,027.30,000.00";

        [Fact]
        public void ParsesAndFormatsRmcAndTheSeventeenByteRecord()
        {
            var gps = new GPS(Rmc);

            Assert.True(gps.IsValid);
            Assert.Equal(GPSError.NONE, gps.Error);
            // 29 degrees plus 19.1001/60 = 0.318335 gives 29.318335 degrees, held in millionths; N
            // keeps it positive.
            Assert.Equal(29318335, gps.Latitude);
            // 121 degrees plus 0.0876/60 = 0.00146 gives 121.00146, negated for W.
            Assert.Equal(-121001460, gps.Longitude);
            // 27.30 knots × 1.852 = 50.5596 km/h, kept in hundredths as 5056.
            Assert.Equal(5056, gps.Speed);
            // ToRMC must rebuild the exact input, leading zeros and two decimals included.
            Assert.Equal(Rmc, gps.ToRMC());

            // Clone gives the copy its own array, so the equality below compares content, not one
            // shared buffer.
            var copy = new GPS((byte[])gps.Buffer.Clone());
            Assert.Equal(GPS.BUFFER_LENGTH, gps.Buffer.Length);
            Assert.Equal(gps, copy);
            Assert.Equal(gps.GetHashCode(), copy.GetHashCode());

            // The legacy ASCII layout: 27 knots and 123 degrees, scaled as the RMC ones are.
            var legacy = new GPS(Encoding.ASCII.GetBytes("A2919.1001N12100.0876W027.0123.0"), GPSVersion.V4);
            // The V4 fields have no separators and one decimal, yet ToRMC writes them in the same
            // two-decimal form.
            Assert.Equal("A,2919.1001,N,12100.0876,W,027.00,123.00", legacy.ToRMC());

            // A culture with a decimal comma changes neither the RMC written nor the one read.
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE formats numbers with a decimal comma, which neither the writer nor the parser
            // may pick up.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal(Rmc, gps.ToRMC());
                Assert.Equal(gps, new GPS(Rmc));
            }
            finally
            {
                // Restoring in finally keeps the changed culture from leaking into later tests on
                // this thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Theory]
        [InlineData("A,291.1001,N,12100.0876,W,027.30,000.00", GPSError.INVALID_LATITUDE)]
        [InlineData("A,2919.1001,X,12100.0876,W,027.30,000.00", GPSError.INVALID_LATITUDE_DIRECTION)]
        [InlineData("A,2919.1001,N,12100.0876,W,027.30", GPSError.INVALID_GPS)]
        [InlineData("V,,,,,,", GPSError.INVALID_GPS)]
        public void FlagsInvalidRmcFields(string rmc, GPSError error)
        {
            // Each case breaks one thing: three digits before the latitude point, an unknown
            // hemisphere letter, a missing last field, or a void status with empty fields.
            var gps = new GPS(rmc);
            Assert.True(gps.IsError(error));
        }

        [Fact]
        public void ScalesMinuteFractionsOfAnyLength()
        {
            // 29 deg 19.1' and 29 deg 19.10015'
            Assert.Equal(29318333, new GPS(Rmc.Replace("2919.1001", "2919.1")).Latitude);
            // 19.1/60 = 0.3183333 gives 29318333; 19.10015/60 = 0.31833583 falls between 29318335
            // and 29318336, so either truncation or rounding passes.
            Assert.InRange(new GPS(Rmc.Replace("2919.1001", "2919.10015")).Latitude, 29318335, 29318336);
        }
    }

    /// <summary>
    /// Covers standalone helpers: CRC8, hex and time conversions in Transform, regex replacement,
    /// TryDisposeAll, speed units and UnitTripId packing.
    /// </summary>
    public class ConversionTests
    {
        [Fact]
        public void Crc8IsDallasMaxim()
        {
            // 0xA1 is the standard check value of the Dallas/Maxim CRC-8 over the ASCII digits 1
            // to 9.
            Assert.Equal(0xA1u, CRC8.Compute(Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void TransformConvertsHexNumbersAndIsoTimes()
        {
            var buffer = Transform.HexToBuffer("0A1BFF");
            Assert.Equal(new byte[] { 0x0A, 0x1B, 0xFF }, buffer);
            Assert.Equal("0A1BFF", Transform.BufferToHex(buffer));
            // Two bytes from offset 0 are read little-endian: 0x0A is the low byte and 0x1B the
            // high one, giving 0x1B0A.
            Assert.Equal(0x1B0A, Transform.BufferToNumber(buffer, 0, 2));
            // A non-hex digit throws instead of being skipped.
            Assert.Throws<ArgumentOutOfRangeException>(() => Transform.HexToBuffer("0G"));

            var utc = new DateTime(2020, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            Assert.Equal(utc, Transform.StringToDateTime(Transform.DateTimeToString(utc)));
        }

        [Fact]
        public void RegExReplaceWithAnEmptyReplacementStripsTheMatches()
        {
            // The hyphen matches the pattern and the empty replacement removes it, leaving only
            // hex digits.
            Assert.Equal("0A1F", RegEx.Replace("0A-1F", RegEx.PATTERN_NO_VALID_HEX_CHAR, string.Empty));
        }

        /// <summary>
        /// Runs the given action on Dispose, so a test can record each disposal or make one fail.
        /// </summary>
        private sealed class Disposer : IDisposable
        {
            private readonly Action m_Dispose;
            public Disposer(Action dispose) { m_Dispose = dispose; }
            public void Dispose() { m_Dispose(); }
        }

        [Fact]
        public void TryDisposeAllDisposesEveryObjectAfterAFailedOne()
        {
            var disposed = new List<int>();
            var disposables = new IDisposable[]
            {
                new Disposer(() => disposed.Add(1)), null, new Disposer(() => { throw new InvalidOperationException(); }), new Disposer(() => disposed.Add(4))
            };

            // False reports the failure; 1 and 4 both ran, so neither the null entry nor the
            // throwing one stopped the rest.
            Assert.False(disposables.TryDisposeAll());
            Assert.Equal(new[] { 1, 4 }, disposed);
        }

        [Fact]
        public void SpeedUtilsConvertKnotsAndHundredthsOfKmH()
        {
            // 1 knot is 1.852 km/h, 185.2 in hundredths, returned as 185.
            Assert.Equal(185d, SpeedUtils.KnotsToVVVVvvSpeed(1f));
            Assert.Equal(50.56f, SpeedUtils.SpeedKmHr(5056));
            // 50 km/h becomes 5000 hundredths, while -1 comes back unscaled as -1.
            Assert.Equal((short)5000, SpeedUtils.ConvertToVVVVvvSpeed(50));
            Assert.Equal((short)-1, SpeedUtils.ConvertToVVVVvvSpeed(-1));
        }

        [Fact]
        public void UnitTripIdPacksUnitAndUnixSeconds()
        {
            var id = new UnitTripId(7, new DateTime(2020, 1, 1, 0, 0, 0));
            // The unit fills the upper 32 bits and the Unix seconds the lower 32; 1577836800 is
            // that count for the given DateTime read as UTC.
            Assert.Equal((7L << 32) | 1577836800L, id.TripId);
            Assert.Equal(new UnitTripId(id.TripId), id);

            var next = new UnitTripId(7);
            var before = next.UnixTime;
            // The test expects two calls to advance UnixTime by at least two seconds.
            next.SetNext();
            next.SetNext();
            Assert.True(next.UnixTime >= before + 2);
            // A time before the Unix epoch cannot be packed and throws.
            Assert.Throws<SOLRINEX.Framework.Exceptions.SOLRINEXException>(() => new UnitTripId(1, new DateTime(1969, 12, 31)));
        }
    }

    /// <summary>
    /// Timing tests run alone, after the others. They wait for ticks as long as a busy machine needs, and bound
    /// only what load cannot raise: a tick can come late, never before its time.
    /// </summary>
    [CollectionDefinition(nameof(TimerTests), DisableParallelization = true)]
    [Collection(nameof(TimerTests))]
    public class TimerTests
    {
        /// <summary>
        /// Stamps the start of each tick on its own stopwatch and then blocks for workMs, so the
        /// gaps between stamps show how the base class schedules ticks.
        /// </summary>
        private sealed class RecordingTimer : BaseSafeTimer
        {
            private readonly Stopwatch m_clock = Stopwatch.StartNew();
            public readonly ConcurrentQueue<TimeSpan> Ticks = new ConcurrentQueue<TimeSpan>();

            private readonly int m_iWorkMs;

            public RecordingTimer(TimeSpan interval, bool autoStart, int workMs = 0) : base(interval, autoStart)
            {
                m_iWorkMs = workMs;
            }

            protected override void OnTimer(object state)
            {
                Ticks.Enqueue(m_clock.Elapsed);
                Thread.Sleep(m_iWorkMs);
            }

            /// <summary>The mean time between the starts of the first five ticks, in milliseconds.</summary>
            public double MeanGapMs()
            {
                // ConcurrentQueue enumerates in FIFO order, so these are the earliest five ticks;
                // with fewer than five, ticks[4] throws, which is why callers wait for five first.
                TimeSpan[] ticks = Ticks.Take(5).ToArray();
                // Five starts span four gaps, hence the division by 4.
                return (ticks[4] - ticks[0]).TotalMilliseconds / 4;
            }
        }

        [Fact]
        public void BaseSafeTimerTicksAtTheIntervalGivenWithAutoStartUntilStopped()
        {
            using (var timer = new RecordingTimer(TimeSpan.FromMilliseconds(100), true))
            {
                Assert.True(Wait.Until(() => timer.Ticks.Count >= 3));
                timer.Stop();

                // The first pause lets a tick already under way finish before counting; the second
                // spans three intervals in which no new tick may come.
                Thread.Sleep(300);
                var ticks = timer.Ticks.Count;
                Thread.Sleep(300);
                Assert.Equal(ticks, timer.Ticks.Count);
            }
        }

        [Fact]
        public void BaseSafeTimerWithResetOnInvokeWaitsAFullIntervalAfterEachTick()
        {
            // Each tick works 150 ms of a 200 ms interval: a plain timer starts a tick every 200 ms, one
            // that resets on invoke counts the interval from the end of the work, about 350 ms.
            using (var plain = new RecordingTimer(TimeSpan.FromMilliseconds(200), false, 150))
            using (var reset = new RecordingTimer(TimeSpan.FromMilliseconds(200), false, 150) { IsResetOnInvoke = true })
            {
                plain.Start();
                reset.Start();
                Assert.True(Wait.Until(() => reset.Ticks.Count >= 5 && plain.Ticks.Count >= 5));

                // The expected gaps are about 200 ms and 350 ms, a ratio of 1.75; the 1.4 bound
                // leaves room for delays.
                Assert.True(reset.MeanGapMs() > 1.4 * plain.MeanGapMs(), $"{reset.MeanGapMs()} ms against {plain.MeanGapMs()} ms");
            }
        }

        [Fact]
        public void TimerExFiresOnceAndNotAfterStopOrDispose()
        {
            var fired = 0;
            var timer = new TimerEx();
            timer.Elapsed += (s, e) => Interlocked.Increment(ref fired);

            timer.Start(TimeSpan.FromMilliseconds(300));
            Assert.True(timer.IsRunning);
            Assert.True(Wait.Until(() => fired == 1));
            // TimerEx fires once per Start and then reports that it is no longer running.
            Assert.False(timer.IsRunning);

            // Stop cancels the first 500 ms start and Dispose the second; the 1000 ms sleep
            // outlasts both deadlines, so any firing that was not cancelled would raise fired to
            // 2.
            timer.Start(TimeSpan.FromMilliseconds(500));
            timer.Stop();
            timer.Start(TimeSpan.FromMilliseconds(500));
            timer.Dispose();
            Thread.Sleep(1000);
            Assert.Equal(1, fired);
        }

        [Fact]
        public void RatemeterCountsSamplesInItsWindow()
        {
            var meter = new Ratemeter(TimeSpan.FromSeconds(2), 2);
            var alerts = 0;
            meter.ThresholdExceeded += (s, e) => alerts++;

            meter.AddSample();
            meter.AddSample();
            // Two samples equal the threshold of 2 and do not count as over it.
            Assert.False(meter.IsOverThreshold);
            meter.AddSample();
            meter.AddSample();

            Assert.Equal(4, meter.CurrentRate);
            Assert.True(meter.IsOverThreshold);
            // The event is raised once, though both the third and the fourth sample leave the rate
            // above the threshold.
            Assert.Equal(1, alerts);
            // The rate drops only as samples age out of the two-second window, so the time left is
            // positive and at most the window.
            Assert.InRange(meter.TimeUntilUnderThreshold, TimeSpan.FromMilliseconds(1), TimeSpan.FromSeconds(2));

            // Once every sample is older than the window, the rate is 0 and no time is left.
            Assert.True(Wait.Until(() => meter.CurrentRate == 0));
            Assert.Equal(TimeSpan.Zero, meter.TimeUntilUnderThreshold);
        }

        [Fact]
        public void StableDateTimeFollowsTheClock()
        {
            Assert.InRange(StableDateTime.UtcNow - DateTime.UtcNow, TimeSpan.FromSeconds(-1), TimeSpan.FromSeconds(1));
            Assert.InRange(StableDateTime.Now - DateTime.Now, TimeSpan.FromSeconds(-1), TimeSpan.FromSeconds(1));
            Assert.Equal(DateTimeKind.Local, StableDateTime.Now.Kind);

            var first = StableDateTime.UtcNow;
            Thread.Sleep(20);
            // After 20 ms the stable clock must have moved forward.
            Assert.True(StableDateTime.UtcNow > first);
        }
    }

    public class ObjectPoolTests
    {
        private sealed class Pooled : IObjectPoolInstance
        {
            /// <summary>
            /// Counts OnWithdraw calls so the test can see when the pool runs that hook.
            /// </summary>
            public int Withdrawals;
            public void OnWithdraw() => Withdrawals++;
            public void OnDeposit() { }
        }

        private sealed class Pool : ObjectPool
        {
            /// <summary>
            /// The pool keeps at most one deposited object.
            /// </summary>
            public Pool() : base(1) { }
            protected override IObjectPoolInstance CreateNewInstance() => new Pooled();
        }

        [Fact]
        public void ReusesDepositedObjectsUpToItsMaximum()
        {
            var pool = new Pool();
            var first = pool.Withdraw();
            // The pool starts empty, so both withdrawals create new objects.
            var second = pool.Withdraw();
            Assert.NotSame(first, second);

            var kept = first;
            // A successful Deposit takes the object and clears the caller's reference.
            Assert.True(pool.Deposit(ref first));
            Assert.Null(first);
            // The pool already holds its one object, so this deposit is refused and Count stays 1.
            Assert.False(pool.Deposit(ref second));
            Assert.Equal(1, pool.Count);

            Assert.Same(kept, pool.Withdraw());
            // kept was handed out twice, at creation and on reuse, yet OnWithdraw ran only once.
            Assert.Equal(1, ((Pooled)kept).Withdrawals);
        }

        [Fact]
        public void WithdrawsAndDepositsFromManyThreadsAtOnce()
        {
            var pool = new Pool();
            int failures = 0;
            // Eight threads each withdraw and deposit 20000 times against a pool that keeps at
            // most one object, so they keep racing for it.
            var threads = Enumerable.Range(0, 8).Select(_ => new Thread(() =>
            {
                for (int i = 0; i < 20000; i++)
                {
                    try
                    {
                        var obj = pool.Withdraw();
                        pool.Deposit(ref obj);
                    }
                    catch (InvalidOperationException)
                    {
                        // Any InvalidOperationException from the race is counted, and the test
                        // expects none.
                        Interlocked.Increment(ref failures);
                    }
                }
            })).ToList();
            threads.ForEach(t => t.Start());
            threads.ForEach(t => t.Join());

            Assert.Equal(0, failures);
        }
    }

    /// <summary>
    /// Memberless interface; CreateByInterface looks it up by its full name.
    /// </summary>
    public interface IPlugin
    {
    }

    /// <summary>
    /// Implements IPlugin, so CreateByInterface on the test assembly can return it.
    /// </summary>
    public class Plugin : IPlugin
    {
    }

    public class ConfigurationAndAssemblyTests
    {
        [Fact]
        public void MappedConfigurationReadsASectionOfAnotherFile()
        {
            // Mapped.config is read from the test output directory, apart from the application's
            // own configuration.
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Mapped.config");
            var section = (AppSettingsSection)new MappedConfiguration(file, "appSettings").ConfigSection;

            Assert.Equal("from the mapped file", section.Settings["Greeting"].Value);
        }

        [Fact]
        public void AssemblyInformationDescribesTheGivenOrCallingAssembly()
        {
            // Given an assembly, Name and Version come from that assembly.
            var framework = new AssemblyInformation(typeof(GPS).Assembly);
            Assert.Equal("SOLRINEX.Framework", framework.Name);
            Assert.Equal(typeof(GPS).Assembly.GetName().Version.ToString(), framework.Version);

            // Without an argument, the calling assembly is described.
            Assert.Equal("Solrinex.Tests", new AssemblyInformation().Name);
        }

        [Fact]
        public void AnAssemblyWithoutTitleIsTitledByItsOwnFileName()
        {
            // Neither assembly has a title, so each is named by its own file, whichever one the host entered by.
            Assert.Equal("SOLRINEX.Framework", new AssemblyInformation(typeof(GPS).Assembly).Title);
            Assert.Equal("Solrinex.Tests", new AssemblyInformation().Title);
        }

        [Fact]
        public void AssemblyLoaderCreatesTypesByNameAndInterface()
        {
            var loader = new AssemblyLoader(typeof(GPS).Assembly.Location);

            Assert.True(loader.IsLoaded);
            Assert.IsType<ObjectPool>(loader.CreateByName("SOLRINEX.Framework.Utils.ObjectPool"));
            // An unknown type name yields null, while a path that cannot be loaded makes the
            // constructor throw ApplicationException.
            Assert.Null(loader.CreateByName("No.Such.Type"));

            // The test assembly itself serves as the plugin assembly.
            var plugins = new AssemblyLoader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Solrinex.Tests.dll"));
            Assert.IsType<Plugin>(plugins.CreateByInterface(typeof(IPlugin).FullName));
            Assert.Throws<ApplicationException>(() => new AssemblyLoader("/nonexistent/Plugin.dll"));
        }
    }
}
