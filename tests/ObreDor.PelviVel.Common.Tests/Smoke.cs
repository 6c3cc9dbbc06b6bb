using Xunit;
using ObreDor.PelviVel.Common.CommonAppI;
namespace ObreDor.PelviVel.Common.Tests
{
    public class Smoke
    {
        [Fact]
        public void Connects()
        {
            Assert.True(DictionaryAppI.TestConnection());
            Assert.Equal(2, DictionaryAppI.GetDataTableItemCount("", "Sys_DataTableDictTB"));
        }
    }
}
