/*
 * A WinForms user control that shows a VTK scene when asked to. Clicking button1 creates a
 * RenderWindowControl, docks it over panel1 and hooks that control's Load event. When the new
 * control loads, the handler builds a coloured unit cube with a scalar bar and adds both to the
 * window's first renderer. A separate helper builds a sphere with two cells removed and
 * shallow-copies the result into polydata the caller supplies. Nothing is drawn until the button
 * is clicked, because the renderer is only reached through the new control's Load event.
 */
using System;
using System.Windows.Forms;
using Kitware.VTK;

namespace SPIActiViz
{
    public class SPIActiViz : UserControl
    {
        private System.DirectoryServices.DirectoryEntry directoryEntry1;
        private System.DirectoryServices.DirectoryEntry directoryEntry2;
        /// <summary>
        /// Its Click handler, button1_Click, is the only place a render window is created.
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Hosts the render windows; each click docks another one here with Fill.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SPIActiViz()
        {
            // Creates the child controls and wires button1's Click and this control's Load before
            // any handler can run.
            InitializeComponent();
        }

        private void InitRenderWindowControl()
        {
            
        }

        /// <summary>
        /// Fills input with a default sphere minus cells 2 and 10; the caller owns input and
        /// receives the new geometry through ShallowCopy.
        /// </summary>
        private void GenerateData(vtkPolyData input)
        {
            // Create a pipeline that generates a sphere with some cells removed.

            vtkSphereSource sphere = vtkSphereSource.New();
            // Update runs the source now, so GetOutput below already holds the sphere's cells when
            // it is handed to the extractor.
            sphere.Update();

            // Use an index based selection to select cells.
            vtkIdTypeArray ids = vtkIdTypeArray.New();
            // One component per tuple: each value is one cell index into the sphere's output.
            ids.SetNumberOfComponents(1);
            ids.InsertNextValue(2);
            ids.InsertNextValue(10);

            vtkSelectionNode selectionNode = vtkSelectionNode.New();
            // CELL with INDICES means the ids are read as cell positions, not point indices or
            // values from an array.
            selectionNode.SetFieldType(vtkSelectionNode.CELL);
            selectionNode.SetContentType(vtkSelectionNode.INDICES);
            selectionNode.SetSelectionList(ids);
            // INVERSE set to 1 flips the selection, so the extractor keeps every cell except 2 and
            // 10 instead of only those two.
            selectionNode.GetProperties().Set(vtkSelectionNode.INVERSE(), 1);

            vtkSelection selection = vtkSelection.New();
            selection.AddNode(selectionNode);

            vtkExtractSelection extractSelection = vtkExtractSelection.New();
            // Port 0 takes the dataset and port 1 the selection that says which cells to keep.
            extractSelection.SetInput(0, sphere.GetOutput());
            extractSelection.SetInput(1, selection);
            extractSelection.Update();

            // naive approach that cleans the extracted data by running it through
            // the vtkDataSetSurfaceFilter

            vtkDataSetSurfaceFilter surface = vtkDataSetSurfaceFilter.New();
            // vtkExtractSelection yields an unstructured grid; the surface filter turns it back
            // into polydata so it matches input's type.
            surface.SetInputConnection(extractSelection.GetOutputPort());
            surface.Update();

            input.ShallowCopy(surface.GetOutput());
        }

        private void _renwin_Load(object sender, EventArgs e)
        {
            // Eight corners of the unit cube; their insertion order fixes the point ids 0 to 7
            // that the triangles use, e.g. id 6 is (1,1,1).
            vtkPoints points = vtkPoints.New();
            points.InsertNextPoint(0, 0, 0);
            points.InsertNextPoint(1, 0, 0);
            points.InsertNextPoint(1, 1, 0);
            points.InsertNextPoint(0, 1, 0);
            points.InsertNextPoint(0, 0, 1);
            points.InsertNextPoint(1, 0, 1);
            points.InsertNextPoint(1, 1, 1);
            points.InsertNextPoint(0, 1, 1);

            // Twelve triangles, two per face: tri0 and tri1 on z=0, tri2 and tri3 on z=1, tri4 and
            // tri5 on y=0, tri6 and tri7 on x=1, tri8 and tri9 on y=1, tri10 and tri11 on x=0.
            vtkTriangle tri0 = vtkTriangle.New();
            tri0.GetPointIds().SetId(0, 0);
            tri0.GetPointIds().SetId(1, 1);
            tri0.GetPointIds().SetId(2, 2);

            vtkTriangle tri1 = vtkTriangle.New();
            tri1.GetPointIds().SetId(0, 0);
            tri1.GetPointIds().SetId(1, 2);
            tri1.GetPointIds().SetId(2, 3);

            vtkTriangle tri2 = vtkTriangle.New();
            tri2.GetPointIds().SetId(0, 4);
            tri2.GetPointIds().SetId(1, 5);
            tri2.GetPointIds().SetId(2, 6);

            vtkTriangle tri3 = vtkTriangle.New();
            tri3.GetPointIds().SetId(0, 4);
            tri3.GetPointIds().SetId(1, 6);
            tri3.GetPointIds().SetId(2, 7);

            vtkTriangle tri4 = vtkTriangle.New();
            tri4.GetPointIds().SetId(0, 0);
            tri4.GetPointIds().SetId(1, 1);
            tri4.GetPointIds().SetId(2, 5);

            vtkTriangle tri5 = vtkTriangle.New();
            tri5.GetPointIds().SetId(0, 0);
            tri5.GetPointIds().SetId(1, 4);
            tri5.GetPointIds().SetId(2, 5);

            vtkTriangle tri6 = vtkTriangle.New();
            tri6.GetPointIds().SetId(0, 1);
            tri6.GetPointIds().SetId(1, 2);
            tri6.GetPointIds().SetId(2, 6);

            vtkTriangle tri7 = vtkTriangle.New();
            tri7.GetPointIds().SetId(0, 6);
            tri7.GetPointIds().SetId(1, 5);
            tri7.GetPointIds().SetId(2, 1);

            vtkTriangle tri8 = vtkTriangle.New();
            tri8.GetPointIds().SetId(0, 2);
            tri8.GetPointIds().SetId(1, 3);
            tri8.GetPointIds().SetId(2, 7);

            vtkTriangle tri9 = vtkTriangle.New();
            tri9.GetPointIds().SetId(0, 7);
            tri9.GetPointIds().SetId(1, 6);
            tri9.GetPointIds().SetId(2, 2);

            vtkTriangle tri10 = vtkTriangle.New();
            tri10.GetPointIds().SetId(0, 0);
            tri10.GetPointIds().SetId(1, 3);
            tri10.GetPointIds().SetId(2, 7);

            vtkTriangle tri11 = vtkTriangle.New();
            tri11.GetPointIds().SetId(0, 4);
            tri11.GetPointIds().SetId(1, 0);
            tri11.GetPointIds().SetId(2, 7);


            // Cells are stored in insertion order, so cell ids 0 to 11 follow tri0 to tri11.
            vtkCellArray Tris = vtkCellArray.New();
            Tris.InsertNextCell(tri0);
            Tris.InsertNextCell(tri1);
            Tris.InsertNextCell(tri2);
            Tris.InsertNextCell(tri3);
            Tris.InsertNextCell(tri4);
            Tris.InsertNextCell(tri5);
            Tris.InsertNextCell(tri6);
            Tris.InsertNextCell(tri7);
            Tris.InsertNextCell(tri8);
            Tris.InsertNextCell(tri9);
            Tris.InsertNextCell(tri10);
            Tris.InsertNextCell(tri11);

            vtkPolyData trisData = vtkPolyData.New();
            trisData.SetPoints(points);
            trisData.SetPolys(Tris);

            // One scalar per point, matched by insertion order: point 0 gets 1, point 1 gets 9,
            // point 2 gets 3, and so on up to point 7 with 8; each vertex is coloured from its
            // value and colours blend across each triangle.
            vtkFloatArray temp = vtkFloatArray.New();
            vtkFloatArray scalars = vtkFloatArray.New();
            scalars.SetNumberOfComponents(3);

            temp.InsertNextValue(1);
            temp.InsertNextValue(9);
            temp.InsertNextValue(3);
            temp.InsertNextValue(4);
            temp.InsertNextValue(5);
            temp.InsertNextValue(6);
            temp.InsertNextValue(7);
            temp.InsertNextValue(8);
            trisData.GetPointData().SetScalars(temp);

            // Maps a scalar to RGB in 0 to 1, each channel written as a 0 to 255 value over 255.
            // Nodes sit at 0 through 9; the node at 6 is added last but is placed by its value.
            // Example: point 2, with scalar 3, gets (86,251,0)/255, a bright green.
            vtkColorTransferFunction ctf = vtkColorTransferFunction.New();
            ctf.AddRGBPoint(0.0, 50.0 / 255.0, 5.0 / 255.0, 7.0 / 255.0);
            ctf.AddRGBPoint(1.0, 213.0 / 255.0, 0.0 / 255.0, 0.0 / 255.0);
            ctf.AddRGBPoint(2.0, 230.0 / 255.0, 143.0 / 255.0, 0.0 / 255.0);
            ctf.AddRGBPoint(3.0, 86.0 / 255.0, 251.0 / 255.0, 0.0 / 255.0);
            ctf.AddRGBPoint(4.0, 21.0 / 255.0, 246.0 / 255.0, 0.0 / 255.0);
            ctf.AddRGBPoint(5.0, 19.0 / 255.0, 246.0 / 255.0, 185.0 / 255.0);
            ctf.AddRGBPoint(7.0, 7.0 / 255.0, 40.0 / 255.0, 232.0 / 255.0);
            ctf.AddRGBPoint(8.0, 38.0 / 255.0, 0.0 / 255.0, 228.0 / 255.0);
            ctf.AddRGBPoint(9.0, 226.0 / 255.0, 0.0 / 255.0, 234.0 / 255.0);
            ctf.AddRGBPoint(6.0, 230.0 / 255.0, 153.0 / 255.0, 224.0 / 255.0);

            vtkPolyDataMapper trisMapper = vtkPolyDataMapper.New();
            trisMapper.SetInput(trisData);
            trisMapper.SetScalarRange(1, 8);
            trisMapper.SetLookupTable(ctf);
            // Makes the point scalars, not the actor's single colour, drive the cube's colouring.
            trisMapper.ScalarVisibilityOn();

            vtkActor trisActor = vtkActor.New();
            trisActor.SetMapper(trisMapper);

            // A 2D legend drawn from the same transfer function with five labels, so its colours
            // match the cube.
            vtkScalarBarActor sbc = new vtkScalarBarActor();// get scalerbar
            sbc.SetLookupTable(ctf);
            sbc.SetTitle("xxx");
            sbc.SetNumberOfLabels(5);


            // sender is the RenderWindowControl whose Load fired; button1_Click is the only place
            // this handler is attached, so the cast holds for that path.
            RenderWindowControl control = sender as RenderWindowControl;

            // Uses the window's existing first renderer instead of creating one, so the actors
            // land in the renderer the control already displays.
            vtkRenderer renderer = control.RenderWindow.GetRenderers().GetFirstRenderer();

            renderer.AddActor(trisActor);
            renderer.AddActor2D(sbc);
        }

        /// <summary>
        /// Each click adds a new render window on top of any earlier ones in panel1; nothing
        /// removes the old ones.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            
            RenderWindowControl _renwin = new RenderWindowControl();
           
            // Keeps the control's built-in test actors out, so only the cube and legend appear.
            _renwin.AddTestActors = false;
            _renwin.Location = new System.Drawing.Point(10, 10);
            _renwin.Name = "_renwin";
            _renwin.Size = new System.Drawing.Size(100, 100);
            _renwin.TabIndex = 0;
            _renwin.TestText = null;
            // Fill docking overrides the Location and Size set above and stretches the window over
            // panel1.
            _renwin.Dock = DockStyle.Fill;
            // Add the RenderWindow's OnLoad event
            _renwin.Load += new System.EventHandler(this._renwin_Load);

            // Once added and shown, the control raises Load, which runs _renwin_Load to fill its
            // renderer.
            panel1.Controls.Add(_renwin);
            // Every stacked render window fills the panel, so BringToFront makes the newest one
            // the visible one.
            _renwin.BringToFront();

            
        }

        private void SPIActiViz_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when called through Dispose with true, not from a
            // finaliser; components stays null unless the designer created it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.directoryEntry1 = new System.DirectoryServices.DirectoryEntry();
            this.directoryEntry2 = new System.DirectoryServices.DirectoryEntry();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(962, 39);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(549, 117);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(526, 266);
            this.panel1.TabIndex = 1;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(92, 26);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(791, 420);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // SPIActiViz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button1);
            this.Name = "SPIActiViz";
            this.Size = new System.Drawing.Size(1094, 449);
            this.Load += new System.EventHandler(this.SPIActiViz_Load);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
