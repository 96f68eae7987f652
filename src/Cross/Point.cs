/*
 * Plain 2D map point with public float x and y; ToString prints it as "(3,4.5)".
 */
namespace Cross
{
    /// <summary>
    /// 平面上的一点（地图坐标 x, y），Variant 可以直接存放
    /// </summary>
    public class Point
    {
        public float x;
        public float y;

        public Point() { }
        public Point(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString()
        {
            return "(" + x + "," + y + ")";
        }
    }
}
