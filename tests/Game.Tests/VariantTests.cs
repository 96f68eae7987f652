/*
 * Checks that Variant works as a string-keyed dictionary that keeps insertion order, and as an
 * int-keyed one after setToIntkeyDct. It also checks that clone copies nested values deeply, and
 * that mergeFrom overlays nested dictionaries and appends array elements.
 */
using Cross;
using Xunit;

namespace Game.Tests
{
    public class VariantTests
    {
        [Fact]
        public void HashedKeyDictionary_AddsReplacesAndRemovesKeys()
        {
            var v = new Variant();
            v["name"] = "hero";
            v["lvl"] = 12;
            // Assigning "lvl" a second time replaces its value instead of adding a key, so Count
            // stays 2 and StrKeys still lists "name" before "lvl".
            v["lvl"] = 13;
            Assert.True(v.ContainsKey("name"));
            Assert.Equal(2, v.Count);
            Assert.Equal(13, (int)v["lvl"]);
            Assert.Equal(new[] { "name", "lvl" }, v.StrKeys.ToArray());
            v.RemoveKey("name");
            Assert.False(v.ContainsKey("name"));
            // Reading a removed key yields null instead of throwing.
            Assert.Null(v["name"]);

            var ints = new Variant();
            ints.setToIntkeyDct();
            ints[7] = "seven";
            // The entry stored through the int indexer is found with the unsigned key 7u.
            Assert.True(ints.ContainsKey(7u));
            Assert.Equal("seven", (string)ints[7]);
        }

        [Fact]
        public void CloneIsDeepAndMergeOverlaysNestedKeys()
        {
            var src = new Variant();
            src["pos"] = new Variant();
            src["pos"]["x"] = 1;
            src["items"] = new Variant();
            src["items"].setToArray();
            src["items"].pushBack(5);

            var copy = src.clone();
            // Changing the copy's nested "x" leaves src at 1, which shows that "pos" was copied
            // and not shared.
            copy["pos"]["x"] = 9;
            Assert.Equal(1, (int)src["pos"]["x"]);
            Assert.Equal(5, (int)copy["items"][0]);

            var dst = new Variant();
            dst["pos"] = new Variant();
            dst["pos"]["y"] = 2;
            // dst keeps its own "pos.y" = 2 and gains "pos.x" = 1 from src, plus the "items" array
            // it lacked.
            dst.mergeFrom(src);
            Assert.Equal(1, (int)dst["pos"]["x"]);
            Assert.Equal(2, (int)dst["pos"]["y"]);
            Assert.Equal(1, dst["items"].Count);

            src["items"].pushBack(6);
            dst.mergeFrom(src);                                 // an array merged into an array: each element appended
            // dst already held [5], and src now holds [5, 6]; appending both gives 3 elements with
            // 6 at index 2.
            Assert.Equal(3, dst["items"].Count);
            Assert.Equal(6, (int)dst["items"][2]);
        }
    }
}
