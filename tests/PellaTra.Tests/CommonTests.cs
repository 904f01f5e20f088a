/*
 * These xUnit tests cover how the Common StringOper helpers handle missing markers, empty text and
 * text that is not a number. They also check that FileSystemOperation stores one KEY=value line
 * per key in a file read back as GB2312.
 */
using System.IO;
using Common;
using Xunit;

namespace PellaTra.Tests
{
    public class CommonTests
    {
        [Fact]
        public void StringOper_MissingMarksAndEmptyTextGiveEmpty()
        {
            // When the marker is absent, GetLeftStr and GetRightStr return empty rather than the
            // whole text.
            Assert.Equal("", StringOper.GetLeftStr("3_5picPoint", "#"));
            Assert.Equal("", StringOper.GetRightStr("readme.txt", "#"));
            // GetMidStr needs both its start and end markers. If either is missing, the result is
            // empty.
            Assert.Equal("", StringOper.GetMidStr("<ip>1.2.3.4", "<ip>", "</ip>"));
            Assert.Equal("", StringOper.GetMidStr("1.2.3.4</ip>", "<ip>", "</ip>"));
            // In "3_5picPoint", the text between "_" and "picPoint" is "5".
            Assert.Equal("5", StringOper.GetMidStr("3_5picPoint", "_", "picPoint"));
            Assert.Equal("", StringOper.GetLeftStr("", 1));
            Assert.Empty(StringOper.StrToList("", 0, ';'));
            // Adjacent separators keep an empty item, so "a;;b" gives three items.
            Assert.Equal(new[] { "a", "", "b" }, StringOper.StrToList("a;;b", 0, ';'));
            // Null, empty, letters and "NO" all become 0. Only "12" parses.
            Assert.Equal(new[] { 0, 0, 0, 0, 12 }, new[] { StringOper.ObjectToInt(null), StringOper.ObjectToInt(""), StringOper.ObjectToInt("A"), StringOper.ObjectToInt("NO"), StringOper.ObjectToInt("12") });
            // DelRightChar removes only a trailing separator and leaves text without one
            // unchanged.
            Assert.Equal("1,2;3,4", StringOper.DelRightChar("1,2;3,4;", ';'));
            Assert.Equal("1,2", StringOper.DelRightChar("1,2", ';'));
        }

        [Fact]
        public void SimDataFile_SetReplacesOrAddsAndKeepsChineseText()
        {
            string path = Path.GetTempFileName();
            // The temp file is deleted so the test starts from a missing file, which reads back as
            // empty.
            File.Delete(path);
            Assert.Equal("", FileSystemOperation.GetValueFromSimDataFile(path, "INFO_1"));

            // INFO_10 is written first, so setting INFO_1 must not match the INFO_10 line by
            // prefix.
            FileSystemOperation.SetValueToSimDataFile(path, "INFO_10", "存储和展示数据");
            FileSystemOperation.SetValueToSimDataFile(path, "INFO_1", "采集温度和湿度");
            // The second set replaces INFO_1. Commas, slashes and equals signs in the value
            // survive the round trip.
            FileSystemOperation.SetValueToSimDataFile(path, "INFO_1", "采集温度和湿度,汇聚/转发=数据");

            Assert.Equal("采集温度和湿度,汇聚/转发=数据", FileSystemOperation.GetValueFromSimDataFile(path, "INFO_1"));
            Assert.Equal("存储和展示数据", FileSystemOperation.GetValueFromSimDataFile(path, "INFO_10"));
            // Two lines prove the replacement did not append a third line.
            Assert.Equal(2, FileSystemOperation.ReadMultiFileToList(path, "GB2312").Count);
            File.Delete(path);
        }
    }
}
