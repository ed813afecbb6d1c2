/*
 * Uses xUnit to check the data layer in two ways. A DataStorage saved to a temporary file and
 * loaded back must keep its header values, plain numbers and matrix cells, but lose the matrix
 * made by generateNewTmpMatrix. A language file must produce texts that carry the years and school
 * age of the DataStorage it is given.
 */
using System.IO;
using BelvaRio.DataHandler;
using Xunit;

namespace SocialProtectionTool.Tests
{
    public class DataHandlerTests
    {
        [Fact]
        public void ASavedDataSetLoadsBackWithoutItsTemporaryMatrices()
        {
            DataStorage data = new DataStorage(2010, 2040, "Anna", "Testland", "A test", 7);
            data["basic_settings_54"] = 1;
            data["gdp"] = 1000.5;
            Matrix population = new Matrix(2, 30);
            population[1][30] = 42.25;
            Row counts = new Row();
            counts.Add(3);
            // The assertions below expect this appended row back at index 2, and cells never set
            // to load as NaN.
            population.Add(counts);
            data["population"] = population;
            data.generateNewTmpMatrix("result_costs", 6);
            string path = Path.GetTempFileName();

            data.Save(path);
            DataStorage loaded = DataStorage.Load(path);
            // The temporary file is deleted before the assertions run, so a failing assertion does
            // not leave it behind.
            File.Delete(path);

            Assert.Equal("Testland", loaded.Name);
            Assert.Equal(2040, loaded.StopYear);
            Assert.Equal(7, loaded.SchoolAttendance);
            Assert.Equal(1, loaded["basic_settings_54"]);
            Assert.Equal(1000.5, loaded["gdp"]);
            Assert.Equal(42.25, ((Matrix)loaded["population"])[1][30]);
            Assert.True(double.IsNaN(((Matrix)loaded["population"])[0][0]));
            Assert.Equal(3.0, ((Matrix)loaded["population"])[2][0]);
            Assert.Null(loaded["result_costs"]);
            // The unsaved object still holds the matrix, so dropping it happens only through Save
            // and Load.
            Assert.NotNull(data["result_costs"]);
        }

        [Fact]
        public void LanguageTextsFillInEveryYearAndTheSchoolAge()
        {
            // The language file is read from the folder of the assembly that holds MainForm, so it
            // must be copied beside the build output.
            string folder = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            CurrentLanguageObject language = CurrentLanguageObject.Load(Path.Combine(folder, "lang_en-US.xml"));
            language.DataObject = new DataStorage(2010, 2040, "Anna", "Testland", "A test", 7);

            // The expected strings carry 2010, 2040 and 7 from the DataStorage set just above.
            Assert.Equal("The population in thousands, from 2010 to 2040.", language.Questiontable_["population_desc"]);
            Assert.Equal("Children from 7 to 14", language.Questiontable_["pop_school"]);
            Assert.Equal("Population", language.Questiontable_["tab_population"]);
        }
    }
}
