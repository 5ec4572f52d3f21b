// Stand-in for UnityEngine.MonoBehaviour: the game's scripts; Engine calls their messages and coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine._stopped = true;
            }
        }

        public void StopAllCoroutines() => Engine.StopCoroutines(this);
    }
}
