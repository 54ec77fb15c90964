using System;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// A board coordinate. A value type: copies never share state, and two points with the same
    /// x and y are equal (so a point can key a dictionary).
    /// </summary>
    [Serializable]
    [ProtoContract]
    public struct Point2D
    {
        [ProtoMember(1)]
        public int x;

        [ProtoMember(2)]
        public int y;

        public Point2D(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString()
        {
            return string.Format("({0}, {1})", x, y);
        }
    }
}
