/*
 * Reads every public static string property of Resources through reflection and checks those
 * values against ResourceManager lookups, the invariant resource table, fr-FR culture fallback and
 * the expected URL, filter and format shapes. The fallback test changes the shared static
 * Resources.Culture and restores it afterwards.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using LocalResources.Properties;
using Xunit;

namespace LocalResources.Tests {
    public class ResourcesTests {
        
        /// <summary>
        /// Values are read at call time, so a changed Resources.Culture shows up in the result.
        /// </summary>
        private static (string Name, string Text)[] ReadAll() {
            return typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string))
                .Select(p => (p.Name, (string)p.GetValue(null)))
                .ToArray();
        }
        
        [Fact]
        public void EveryPropertyAndNameGivesItsText() {
            var all = ReadAll();
            Assert.All(all, s => Assert.False(string.IsNullOrEmpty(s.Text), s.Name));
            Assert.All(all, s => Assert.Equal(s.Text, Resources.ResourceManager.GetString(s.Name)));
            // With tryParents false only the invariant table is read, so the two sorted name lists
            // match only if no entry lacks a property and no property lacks an entry.
            var table = Resources.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, false)
                .Cast<DictionaryEntry>().Select(e => (string)e.Key);
            Assert.Equal(all.Select(s => s.Name).OrderBy(n => n), table.OrderBy(n => n));
        }
        
        [Fact]
        public void UntranslatedCultureFallsBackToNeutralText() {
            var neutral = ReadAll();
            Resources.Culture = new CultureInfo("fr-FR");
            try {
                Assert.Equal(neutral, ReadAll());
            } finally {
                // Resetting in finally keeps the changed culture from reaching other tests even
                // when the assert fails.
                Resources.Culture = null;
            }
        }
        
        [Fact]
        public void ValuesHaveTheFormsCallersHandOn() {
            var all = ReadAll();
            // HelpPageSteam would match, but BTNT_HelpPage is excluded by the lookahead.
            var links = all.Where(s => Regex.IsMatch(s.Name, "^(?!BTNT_).*(Link|Page)(OSX|Steam)?$|^Project_URLDefault")).ToArray();
            Assert.NotEmpty(links);
            Assert.All(links, s => Assert.True(Uri.IsWellFormedUriString(s.Text, UriKind.Absolute), s.Name));
            var filters = all.Where(s => s.Name.StartsWith("Select") && s.Name.EndsWith("Filter")).ToArray();
            Assert.NotEmpty(filters);
            foreach (var (name, text) in filters) {
                var parts = text.Split('|');
                // Parts alternate description and pattern, so "Text|*.txt|All|*.*" gives four
                // parts with the patterns at odd indices.
                Assert.True(parts.Length % 2 == 0, name);
                for (int i = 1; i < parts.Length; i += 2) {
                    Assert.Matches(@"^\*\.[\w*]+$", parts[i]);
                }
            }
            Assert.Contains("1.2.3", string.Format(Resources.Project_VersionFormat, "1.2.3"));
        }
    }
}
