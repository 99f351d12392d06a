/*
 * Checks display properties of data classes: date strings built from Unix seconds, and role names
 * mapped from chat role strings.
 */
using System;
using ShareCommon;
using Top.Classes.AiGenerator;
using Xunit;

namespace Tests
{
    public class DataClassTests
    {
        [Fact]
        public void DateStringsShowLocalTimeOrEmpty()
        {
            // The seconds come from a local time, so the expected "dd-MM-yyyy HH:mm" text holds in
            // any time zone. Zero and long.MaxValue are both expected to give an empty string.
            var seconds = new DateTimeOffset(new DateTime(2024, 3, 5, 14, 7, 0, DateTimeKind.Local)).ToUnixTimeSeconds();
            var expected = "05-03-2024 14:07";

            Assert.Equal(expected, new User { ExpireDate = seconds }.ExpireDateStr);
            Assert.Equal(expected, new User { CreatedDate = seconds }.CreatedDateStr);
            Assert.Equal(expected, new AccountInfo { CreatedDate = seconds }.CreatedDateStr);
            Assert.Equal("", new User { ExpireDate = 0 }.ExpireDateStr);
            Assert.Equal("", new AccountInfo { CreatedDate = long.MaxValue }.CreatedDateStr);
        }

        [Theory]
        [InlineData("user", "User")]
        [InlineData("assistant", "BOT")]
        [InlineData("system", "SYS")]
        [InlineData("User", "_-_")]
        [InlineData("", "_-_")]
        [InlineData(null, "_-_")]
        public void RoleNameMapsRoles(string role, string name)
        {
            // The mapping is case-sensitive: "User" falls to "_-_" just like empty or null, for
            // both ChatHistoryItem and ChatItem.
            Assert.Equal(name, new ChatHistoryItem { Role = role }.roleName);
            Assert.Equal(name, new ChatItem { role = role }.roleName);
        }
    }
}
