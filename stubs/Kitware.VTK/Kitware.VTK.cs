// A plain stand-in for VTK's .NET wrapper (Kitware.VTK), not VTK itself: it holds only the types and
// members that src/SPIActiViz.cs calls, keeps what it is handed where a caller can read it back, and
// draws nothing. On Windows the real Kitware.VTK takes its place.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Kitware.VTK
{
    /// <summary>
    /// A black view whose render window holds one renderer from the start, so by its Load event.
    /// </summary>
    public class RenderWindowControl : UserControl
    {
        public RenderWindowControl()
        {
            BackColor = Color.Black;
            RenderWindow.GetRenderers().Renderers.Add(vtkRenderer.New());
        }

        public bool AddTestActors { get; set; }
        public string TestText { get; set; }
        public vtkRenderWindow RenderWindow { get; } = vtkRenderWindow.New();
    }

    public class vtkRenderWindow
    {
        private readonly vtkRendererCollection renderers = new vtkRendererCollection();
        public static vtkRenderWindow New() { return new vtkRenderWindow(); }
        public vtkRendererCollection GetRenderers() { return renderers; }
    }

    public class vtkRendererCollection
    {
        public readonly List<vtkRenderer> Renderers = new List<vtkRenderer>();
        public vtkRenderer GetFirstRenderer() { return Renderers.Count > 0 ? Renderers[0] : null; }
    }

    public class vtkRenderer
    {
        public readonly List<vtkActor> Actors = new List<vtkActor>();
        public readonly List<vtkScalarBarActor> Actors2D = new List<vtkScalarBarActor>();
        public static vtkRenderer New() { return new vtkRenderer(); }
        public void AddActor(vtkActor actor) { Actors.Add(actor); }
        public void AddActor2D(vtkScalarBarActor actor) { Actors2D.Add(actor); }
    }

    public class vtkActor
    {
        public vtkPolyDataMapper Mapper;
        public static vtkActor New() { return new vtkActor(); }
        public void SetMapper(vtkPolyDataMapper mapper) { Mapper = mapper; }
    }

    public class vtkScalarBarActor
    {
        public vtkColorTransferFunction LookupTable;
        public string Title;
        public int NumberOfLabels;
        public void SetLookupTable(vtkColorTransferFunction table) { LookupTable = table; }
        public void SetTitle(string title) { Title = title; }
        public void SetNumberOfLabels(int count) { NumberOfLabels = count; }
    }

    public class vtkPolyDataMapper
    {
        public vtkPolyData Input;
        public double[] ScalarRange;
        public vtkColorTransferFunction LookupTable;
        public bool ScalarVisibility;
        public static vtkPolyDataMapper New() { return new vtkPolyDataMapper(); }
        public void SetInput(vtkPolyData input) { Input = input; }
        public void SetScalarRange(double min, double max) { ScalarRange = new[] { min, max }; }
        public void SetLookupTable(vtkColorTransferFunction table) { LookupTable = table; }
        public void ScalarVisibilityOn() { ScalarVisibility = true; }
    }

    /// <summary>
    /// Keeps each colour point as it is given: x, red, green, blue.
    /// </summary>
    public class vtkColorTransferFunction
    {
        public readonly List<double[]> Points = new List<double[]>();
        public static vtkColorTransferFunction New() { return new vtkColorTransferFunction(); }
        public void AddRGBPoint(double x, double r, double g, double b) { Points.Add(new[] { x, r, g, b }); }
    }

    public class vtkPoints
    {
        public readonly List<double[]> Points = new List<double[]>();
        public static vtkPoints New() { return new vtkPoints(); }
        public void InsertNextPoint(double x, double y, double z) { Points.Add(new[] { x, y, z }); }
    }

    public class vtkIdList
    {
        public readonly List<long> Ids = new List<long>();

        /// <summary>
        /// This grows the list with zeros up to index i. In VTK, vtkIdList.SetId does no range
        /// check and needs SetNumberOfIds first, although a VTK vtkTriangle already holds three
        /// point ids.
        /// </summary>
        public void SetId(long i, long id)
        {
            while (Ids.Count <= i) Ids.Add(0);
            Ids[(int)i] = id;
        }
    }

    public class vtkTriangle
    {
        private readonly vtkIdList pointIds = new vtkIdList();
        public static vtkTriangle New() { return new vtkTriangle(); }
        public vtkIdList GetPointIds() { return pointIds; }
    }

    public class vtkCellArray
    {
        public readonly List<vtkTriangle> Cells = new List<vtkTriangle>();
        public static vtkCellArray New() { return new vtkCellArray(); }
        public void InsertNextCell(vtkTriangle cell) { Cells.Add(cell); }
    }

    public class vtkFloatArray
    {
        public int NumberOfComponents = 1;
        public readonly List<float> Values = new List<float>();
        public static vtkFloatArray New() { return new vtkFloatArray(); }
        public void SetNumberOfComponents(int count) { NumberOfComponents = count; }
        public void InsertNextValue(float value) { Values.Add(value); }
    }

    public class vtkIdTypeArray
    {
        public int NumberOfComponents = 1;
        public readonly List<long> Values = new List<long>();
        public static vtkIdTypeArray New() { return new vtkIdTypeArray(); }
        public void SetNumberOfComponents(int count) { NumberOfComponents = count; }
        public void InsertNextValue(long value) { Values.Add(value); }
    }

    public class vtkPointData
    {
        public vtkFloatArray Scalars;
        public void SetScalars(vtkFloatArray scalars) { Scalars = scalars; }
    }

    /// <summary>
    /// What vtkExtractSelection takes as an input: polydata or a selection.
    /// </summary>
    public class vtkDataObject
    {
    }

    public class vtkPolyData : vtkDataObject
    {
        public vtkPoints Points;
        public vtkCellArray Polys;
        private vtkPointData pointData = new vtkPointData();
        public static vtkPolyData New() { return new vtkPolyData(); }
        public void SetPoints(vtkPoints points) { Points = points; }
        public void SetPolys(vtkCellArray polys) { Polys = polys; }
        public vtkPointData GetPointData() { return pointData; }

        public void ShallowCopy(vtkPolyData source)
        {
            Points = source.Points;
            Polys = source.Polys;
            pointData = source.pointData;
        }
    }

    // What GenerateData calls. Nothing in the project calls GenerateData, so these only keep what they
    // are handed and compute no geometry: their outputs stay empty.

    public class vtkSphereSource
    {
        private readonly vtkPolyData output = vtkPolyData.New();
        public static vtkSphereSource New() { return new vtkSphereSource(); }
        /// <summary>
        /// Update does nothing here, and the output stays empty, unlike VTK, where Update generates
        /// the sphere's points and polygons.
        /// </summary>
        public void Update() { }
        public vtkPolyData GetOutput() { return output; }
    }

    public class vtkInformationIntegerKey
    {
    }

    public class vtkInformation
    {
        public readonly Dictionary<vtkInformationIntegerKey, int> Values = new Dictionary<vtkInformationIntegerKey, int>();
        public void Set(vtkInformationIntegerKey key, int value) { Values[key] = value; }
    }

    public class vtkSelectionNode
    {
        public const int CELL = 0;
        public const int INDICES = 1;
        private static readonly vtkInformationIntegerKey inverse = new vtkInformationIntegerKey();
        public int FieldType;
        public int ContentType;
        public vtkIdTypeArray SelectionList;
        private readonly vtkInformation properties = new vtkInformation();
        public static vtkSelectionNode New() { return new vtkSelectionNode(); }
        public static vtkInformationIntegerKey INVERSE() { return inverse; }
        public void SetFieldType(int type) { FieldType = type; }
        public void SetContentType(int type) { ContentType = type; }
        public void SetSelectionList(vtkIdTypeArray list) { SelectionList = list; }
        public vtkInformation GetProperties() { return properties; }
    }

    public class vtkSelection : vtkDataObject
    {
        public readonly List<vtkSelectionNode> Nodes = new List<vtkSelectionNode>();
        public static vtkSelection New() { return new vtkSelection(); }
        public void AddNode(vtkSelectionNode node) { Nodes.Add(node); }
    }

    /// <summary>
    /// The output port of an algorithm, handed to the next one's SetInputConnection.
    /// </summary>
    public class vtkAlgorithmOutput
    {
    }

    public class vtkExtractSelection
    {
        public readonly Dictionary<int, vtkDataObject> Inputs = new Dictionary<int, vtkDataObject>();
        public static vtkExtractSelection New() { return new vtkExtractSelection(); }
        public void SetInput(int port, vtkDataObject input) { Inputs[port] = input; }
        /// <summary>
        /// Update computes nothing here, unlike VTK, where it runs the extraction of the selected
        /// cells from the input on port 0.
        /// </summary>
        public void Update() { }
        public vtkAlgorithmOutput GetOutputPort() { return new vtkAlgorithmOutput(); }
    }

    public class vtkDataSetSurfaceFilter
    {
        public vtkAlgorithmOutput InputConnection;
        private readonly vtkPolyData output = vtkPolyData.New();
        public static vtkDataSetSurfaceFilter New() { return new vtkDataSetSurfaceFilter(); }
        public void SetInputConnection(vtkAlgorithmOutput input) { InputConnection = input; }
        /// <summary>
        /// Update does nothing here, and GetOutput stays empty polydata, unlike VTK, where it
        /// extracts the surface of the connected input.
        /// </summary>
        public void Update() { }
        public vtkPolyData GetOutput() { return output; }
    }
}
