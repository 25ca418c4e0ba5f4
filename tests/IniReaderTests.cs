/*
 * Checks that IniReader stores values in PlayData.ini under Application.dataPath and reads them
 * back by section and key. Both tests write into the one file, each in sections of its own, so
 * neither reads the other's values.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>IniReader over the kernel32 stand-in (libkernel32.so): PlayData.ini in Application.dataPath.</summary>
    public class IniReaderTests
    {
        // IniReader fixes its path on first use, so every test points dataPath at the same fresh folder.
        static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "IniReaderTests-" + Guid.NewGuid())).FullName;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test method.
        /// </summary>
        public IniReaderTests()
        {
            Application.dataPath = Dir;
        }

        [Fact]
        public void WrittenValuesReadBackAndKeepEachOther()
        {
            IniReader.IniWriteValue("Apple", "Tasty", "100");
            Assert.Equal("100", IniReader.IniReadValue("Apple", "Tasty"));
            IniReader.IniWriteValue("Apple", "Color", "red");
            IniReader.IniWriteValue("Pear", "Tasty", "5");
            // Overwriting Apple/Tasty must leave Apple/Color and Pear/Tasty as they were, which
            // the asserts below check.
            IniReader.IniWriteValue("Apple", "Tasty", "200");
            Assert.Equal("200", IniReader.IniReadValue("Apple", "Tasty"));
            Assert.Equal("red", IniReader.IniReadValue("Apple", "Color"));
            Assert.Equal("5", IniReader.IniReadValue("Pear", "Tasty"));
            // An absent key and an absent section both read back as an empty string, not null.
            Assert.Equal("", IniReader.IniReadValue("Apple", "Missing"));
            Assert.Equal("", IniReader.IniReadValue("Missing", "Tasty"));
            Assert.True(File.Exists(Path.Combine(Dir, "PlayData.ini")));
        }

        [Fact]
        public void LongValueIsCutTo254Characters()
        {
            IniReader.IniWriteValue("Long", "Value", new string('x', 300));
            Assert.Equal(new string('x', 254), IniReader.IniReadValue("Long", "Value"));
        }
    }
}
