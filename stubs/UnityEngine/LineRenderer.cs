// Stand-in for UnityEngine.LineRenderer: keeps the points it is given and draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class LineRenderer : Component
    {
        List<Vector3> _positions = new List<Vector3>();

        internal override void OnCopied()
        {
            _positions = new List<Vector3>(_positions);
        }

        public void SetVertexCount(int count)
        {
            while (_positions.Count < count)
            {
                _positions.Add(Vector3.zero);
            }
            _positions.RemoveRange(count, _positions.Count - count);
        }

        public void SetPosition(int index, Vector3 position)
        {
            _positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return _positions[index];
        }
    }
}
