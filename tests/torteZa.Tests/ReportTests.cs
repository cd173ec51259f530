using System.IO;
using concretebeamdesigner;
using PdfSharp.Pdf.IO;
using Xunit;

namespace torteZa.Tests
{
    public class ReportTests
    {
        [Fact]
        public void Beam_report_is_written_as_a_pdf_that_runs_over_pages()
        {
            // The designer's default inputs, designed as its Calculate button does.
            var design = new BeamDesign
            {
                Fc = 25, Fy = 420, B = 300, H = 600, Cover = 40, Mu = 150, Vu = 200,
                TopBarDiameter = 16, TopBarQuantity = 2, BottomBarDiameter = 20, BottomBarQuantity = 4,
                ShearBarDiameter = 10, ShearNumberOfLegs = 2
            };
            design.PerformDesign();
            string path = Path.Combine(Path.GetTempPath(), "torteZa_beam_report.pdf");
            File.Delete(path);

            new ReportGenerator(design).GenerateReport(path);

            using (var pdf = PdfReader.Open(path, PdfDocumentOpenMode.Import))
                Assert.True(pdf.PageCount > 1);
        }
    }
}
