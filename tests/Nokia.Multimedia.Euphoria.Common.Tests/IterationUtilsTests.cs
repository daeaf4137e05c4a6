/*
 * Checks the IterationUtils helpers for searching, filtering, mapping, stepping, generating,
 * pairing every item of two inputs, and merging two inputs position by position. It also checks
 * the variants that retry on a copy when the callback changes the collection mid-walk. Several
 * calls cast to IEnumerable<int> or IEnumerable to choose between the typed and the untyped
 * overload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Nokia.Multimedia.Euphoria.Common.Tests
{
    public class IterationUtilsTests
    {
        [Fact]
        public void FindFindAllAndTransformWalkTheInput()
        {
            int[] numbers = { 1, 2, 3, 4, 5, 6 };

            Assert.Equal(4, IterationUtils.Find<int>((IEnumerable<int>) numbers, n => n > 3));
            // No match gives the default of the element type, 0 for int.
            Assert.Equal(0, IterationUtils.Find<int>((IEnumerable<int>) numbers, n => n > 6));
            // The untyped overload walks objects and returns the first match as the requested
            // type.
            Assert.Equal("b", IterationUtils.Find<string>((IEnumerable) new object[] { 1, "b" }, item => item is string));
            Assert.Equal(new[] { 2, 4, 6 }, IterationUtils.FindAll<int>((IEnumerable<int>) numbers, n => n % 2 == 0));
            Assert.Equal(new[] { "1", "2" }, IterationUtils.Transform<int, string>(numbers.Take(2), n => n.ToString()));
            // NthItem with 3 yields the third and sixth items, 3 and 6.
            Assert.Equal(new[] { 3, 6 }, IterationUtils.NthItem(numbers, 3));
            // Generate calls the function with indices 0 to count minus 1, giving 0, 10 and 20.
            Assert.Equal(new[] { 0, 10, 20 }, IterationUtils.Generate<int>(3, i => i * 10));
            Assert.Throws<ArgumentNullException>(() => IterationUtils.Find<int>((IEnumerable<int>) null, n => true));
        }

        [Fact]
        public void ForEachFindAndFindAllRetryOnACopyWhenTheCollectionChanges()
        {
            List<int> numbers = new List<int> { 1, 2, 3 };
            List<int> seen = new List<int>();
            // Records every item it sees and appends 4 on its first call, which changes the list
            // while it is being walked.
            Action<int> addFour = n =>
            {
                seen.Add(n);
                if (!numbers.Contains(4))
                {
                    numbers.Add(4);
                }
            };

            // The walk over the list fails after the first item because 4 was added. The retry
            // runs over a copy of [1, 2, 3, 4], where nothing more is added, so 1 is seen twice,
            // then 2, 3 and 4.
            IterationUtils.ForEach<int>(numbers, addFour, true);
            Assert.Equal(new[] { 1, 1, 2, 3, 4 }, seen);

            // Each Remove restores [1, 2, 3] before the next case, since every case adds 4 again.
            numbers.Remove(4);
            // Without retry, the change surfaces as the list's InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => IterationUtils.ForEach<int>(numbers, addFour, false));

            numbers.Remove(4);
            // The retry over the copy reaches the added 4 and returns it.
            Assert.Equal(4, IterationUtils.Find<int>(numbers, n => { addFour(n); return n == 4; }, true));

            numbers.Remove(4);
            // On the copy [1, 2, 3, 4], the items greater than 2 are 3 and 4.
            Assert.Equal(new[] { 3, 4 }, IterationUtils.FindAll<int>(numbers, n => { addFour(n); return n > 2; }, true));
        }

        [Fact]
        public void MatrixHelpersPairEveryItemAndMaySkipNulls()
        {
            string[] letters = { "a", null, "b" };
            string[] digits = { "1", "2" };
            List<string> pairs = new List<string>();

            // Every outer item is paired with every inner one, outer first. The null still gets
            // paired, and null + "1" concatenates to "1".
            IterationUtils.MatrixForEach<string, string>(letters, digits, (a, b) => pairs.Add(a + b));
            Assert.Equal(new[] { "a1", "a2", "1", "2", "b1", "b2" }, pairs);

            pairs.Clear();
            // The boxed 5 is not a string and gives no pairs, the same as a null.
            IterationUtils.MatrixForEachSkipNulls<string, string>((IEnumerable) new object[] { "a", 5 }, (IEnumerable) digits, (a, b) => pairs.Add(a + b));
            Assert.Equal(new[] { "a1", "a2" }, pairs);

            Assert.Equal(new[] { "a1", "a2", "1", "2", "b1", "b2" }, IterationUtils.MatrixTransform<string, string, string>(letters, digits, (a, b) => a + b));
            Assert.Equal(new[] { "a1", "a2", "b1", "b2" }, IterationUtils.MatrixTransformSkipNulls<string, string, string>(letters, digits, (a, b) => a + b));
        }

        [Fact]
        public void MergePairsItemsAndMayFinishEitherInput()
        {
            int[] three = { 1, 2, 3 };
            string[] one = { "a" };

            // With both flags false, pairing stops at the shorter input, so only "1a" is produced.
            Assert.Equal(new[] { "1a" }, IterationUtils.Merge<int, string, string>(three, false, one, false, (n, s) => n + s));
            // With both flags true, the longer input is finished against the default of the
            // missing side. A string null concatenates as empty ("2"), and an int 0 is turned into
            // an empty string by this selector.
            Assert.Equal(new[] { "1a", "2", "3" }, IterationUtils.Merge<int, string, string>(three, true, one, true, (n, s) => n + s));
            Assert.Equal(new[] { "a1", "2", "3" }, IterationUtils.Merge<string, int, string>(one, true, three, true, (s, n) => s + (n == 0 ? "" : n.ToString())));

            bool[] disposed = { false };
            // Merge stops after one pair while Tracked is still suspended, so the flag proves that
            // its enumerator is disposed; ToList forces the lazy merge to run.
            IterationUtils.Merge<int, string, string>(Tracked(disposed), false, one, false, (n, s) => n + s).ToList();
            Assert.True(disposed[0]);
        }

        /// <summary>
        /// The finally block, and so the flag, runs only when the iterator completes or its
        /// enumerator is disposed.
        /// </summary>
        private static IEnumerable<int> Tracked(bool[] disposed)
        {
            try
            {
                yield return 1;
                yield return 2;
            }
            finally
            {
                disposed[0] = true;
            }
        }
    }
}
