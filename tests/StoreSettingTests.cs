/*
 * Checks that AppStoreSetting itself carries Serializable, ignoring inherited attributes.
 */
using AppStoresSupport;
using Xunit;

public class StoreSettingTests
{
    [Fact]
    public void StoreSettingIsSerializableData() => Assert.True(typeof(AppStoreSetting).IsDefined(typeof(System.SerializableAttribute), false));
}
