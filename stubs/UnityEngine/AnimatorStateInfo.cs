// Stand-in for Unity's AnimatorStateInfo: the name of an animator layer's current state.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        private readonly string _name;

        internal AnimatorStateInfo(string name)
        {
            _name = name;
        }

        public bool IsName(string name)
        {
            return name == _name;
        }
    }
}
