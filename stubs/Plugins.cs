// Stand-ins for two asset-store plug-ins. DimBoxes' BoundBox draws a box's edges in Unity; here it only
// holds the colour. SimpleJSON is named by LevelBuilder's using alone, so only its namespace stands.
namespace DimBoxes
{
    public class BoundBox : UnityEngine.Component
    {
        public UnityEngine.Color32 lineColor;
    }
}

namespace SimpleJSON
{
}
