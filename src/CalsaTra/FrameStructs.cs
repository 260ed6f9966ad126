/*
 * Declares plain value-type records with no behavior, holding 2D corner and extent data, layout
 * names and ordering for drawing content; as structs they are copied on assignment, so editing a
 * copy leaves the original unchanged.
 */
using System.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;



using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcRx = Autodesk.AutoCAD.Runtime;

namespace CalsaTra
{
	public struct RefAttr
    {
        public string FileName;
        public Point2d MinPt;
        public Point2d MaxPt;
        public bool IsTk;
    }

    public struct BlockAttr
    {
        public string BlockName;
        public Point2d MinPt;
        public Point2d MaxPt;
        public bool IsTk;
    }

    public struct TkStrSim
    {
        public Point2d PP1;
        public Point2d PP2;
        public Point2d PP3;
        public Point2d PP4;
        public int TabOrder;
        public string TkLayout;
        public bool IsBlockTK;
    }



    public struct TkStruct
    {
        public Point2d PP1;
        public Point2d PP2;
        public Point2d PP3;
        public Point2d PP4;
        /// <summary>
        /// These size and bound fields are plain storage; nothing here keeps them consistent with
        /// PP1 to PP4.
        /// </summary>
        public double Width;
        public double Height;
        public double MaxX;
        public double MaxY;
        public double MinX;
        public double MinY;
        public int TabOrder;
        public string TkLayout;
        public string[] TkSet1;
        public string[] TkSet2;
        public string[] TkSet3;
        public string[] TkSet4;
        public string FileName;
        /// <summary>
        /// Document is a class, so copying this struct copies the reference and shares one document
        /// object.
        /// </summary>
        public Document Doc;

    }
}
