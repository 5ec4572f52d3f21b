// Stand-in for UnityEngine.Component: a part of one GameObject, reaching its siblings and children.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;
        internal bool _awoken;
        internal bool _started;

        public GameObject gameObject => _gameObject;

        public Transform transform => _gameObject._transform;

        public string tag => _gameObject.tag;

        public override string name
        {
            get { return _gameObject.name; }
            set { _gameObject.name = value; }
        }

        public T GetComponent<T>() => _gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => _gameObject.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>() => _gameObject.GetComponentsInChildren<T>();

        public bool CompareTag(string tag) => _gameObject.CompareTag(tag);
    }
}
