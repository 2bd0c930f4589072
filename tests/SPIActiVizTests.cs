/*
 * Runs the SPIActiViz control against the stub VTK classes, which draw nothing but keep whatever
 * the control hands them, so a test can read back the scene a click on button1 builds.
 * ShowAndClick sets up each test, and the tests then check the docked view in panel1, its mesh,
 * scalars, colour table and scalar bar, and how views stack on repeated clicks.
 */
using System.Linq;
using System.Windows.Forms;
using Kitware.VTK;
using Xunit;

namespace SPIActiViz.Tests
{
    public class SPIActiVizTests
    {
        /// <summary>
        /// Shows a new control in the form, clicks its button1 once and returns its panel1 and button1.
        /// </summary>
        private static Control ShowAndClick(Form form, out Button button)
        {
            SPIActiViz control = new SPIActiViz();
            form.Controls.Add(control);
            // The form is shown first because PerformClick raises Click only when the button can
            // be selected, which needs it visible.
            form.Show();
            // Find searches all nested children, and Single fails the test unless exactly one
            // control has that name.
            button = (Button)control.Controls.Find("button1", true).Single();
            button.PerformClick();
            return control.Controls.Find("panel1", true).Single();
        }

        [Fact]
        public void Button1DocksAViewHoldingTheScene()
        {
            using (Form form = new Form())
            {
                Button button;
                Control panel = ShowAndClick(form, out button);

                // After one click, panel1 holds exactly one control, and it must be the VTK view.
                RenderWindowControl view = Assert.IsType<RenderWindowControl>(panel.Controls.Cast<Control>().Single());
                Assert.Equal("_renwin", view.Name);
                Assert.Equal(DockStyle.Fill, view.Dock);
                vtkRenderer renderer = view.RenderWindow.GetRenderers().GetFirstRenderer();
                vtkPolyDataMapper mapper = renderer.Actors.Single().Mapper;
                vtkPolyData data = mapper.Input;
                double[][] corners =
                {
                    new[] { 0.0, 0, 0 }, new[] { 1.0, 0, 0 }, new[] { 1.0, 1, 0 }, new[] { 0.0, 1, 0 },
                    new[] { 0.0, 0, 1 }, new[] { 1.0, 0, 1 }, new[] { 1.0, 1, 1 }, new[] { 0.0, 1, 1 },
                };
                Assert.Equal(corners, data.Points.Points);
                long[][] triangles =
                {
                    new long[] { 0, 1, 2 }, new long[] { 0, 2, 3 }, new long[] { 4, 5, 6 }, new long[] { 4, 6, 7 },
                    new long[] { 0, 1, 5 }, new long[] { 0, 4, 5 }, new long[] { 1, 2, 6 }, new long[] { 6, 5, 1 },
                    new long[] { 2, 3, 7 }, new long[] { 7, 6, 2 }, new long[] { 0, 3, 7 }, new long[] { 4, 0, 7 },
                };
                Assert.Equal(triangles, data.Polys.Cells.Select(cell => cell.GetPointIds().Ids.ToArray()));
                // There is one scalar per corner, in the same order as the eight points above.
                Assert.Equal(new float[] { 1, 9, 3, 4, 5, 6, 7, 8 }, data.GetPointData().Scalars.Values);
                Assert.Equal(new[] { 1.0, 8.0 }, mapper.ScalarRange);
                Assert.True(mapper.ScalarVisibility);
                Assert.Equal(10, mapper.LookupTable.Points.Count);
                vtkScalarBarActor bar = renderer.Actors2D.Single();
                Assert.Equal("xxx", bar.Title);
                Assert.Equal(5, bar.NumberOfLabels);
                // The scalar bar and the mapper share one colour table object, not two equal ones.
                Assert.Same(mapper.LookupTable, bar.LookupTable);
            }
        }

        [Fact]
        public void EachClickAddsAViewOnTop()
        {
            using (Form form = new Form())
            {
                Button button;
                Control panel = ShowAndClick(form, out button);
                Control first = panel.Controls[0];
                button.PerformClick();

                Assert.Equal(2, panel.Controls.Count);
                // Index 0 is the front of the z-order, so the new view sits over the first, which
                // has moved to index 1.
                Assert.Same(first, panel.Controls[1]);
                RenderWindowControl top = (RenderWindowControl)panel.Controls[0];
                // The new view's renderer holds one actor of its own, so a second click does not
                // add to an existing scene.
                Assert.Single(top.RenderWindow.GetRenderers().GetFirstRenderer().Actors);
            }
        }
    }
}
