// Stand-in for the Unity engine's player loop, driven by the host: it owns every live GameObject, calls
// Awake, Start, Update, OnDisable and OnTriggerEnter2D by reflection, resumes coroutines, ticks tweens and
// steps the 2D physics. Frame, Run and Clear are the host's calls; nothing in the game calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> _objects = new List<GameObject>();
        private static List<Coroutine> _coroutines = new List<Coroutine>();
        private static Dictionary<(Type, string), MethodInfo> _messages = new Dictionary<(Type, string), MethodInfo>();
        private static int _frameCount;

        /// <summary>
        /// Runs one frame of the given length in seconds.
        /// </summary>
        public static void Frame(float seconds)
        {
            _frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.unscaledTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;

            MonoBehaviour[] behaviours = ActiveComponents().OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(Runs))
            {
                if (!behaviour._started)
                {
                    behaviour._started = true;
                    Send(behaviour, "Start");
                }
            }

            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Runs(behaviour) && behaviour._started)
                {
                    Send(behaviour, "Update");
                }
            }

            foreach (Coroutine coroutine in _coroutines.ToArray())
            {
                if (!coroutine._stopped && _frameCount > coroutine._resumeFrame && Time.time >= coroutine._resumeTime)
                {
                    Step(coroutine);
                }
            }

            DG.Tweening.DOTween.Tick(Time.deltaTime, Time.unscaledDeltaTime);
            // 2D physics steps once per frame, by the scaled frame time, after Update, coroutines
            // and tweens. Unity steps it in fixed steps of Time.fixedDeltaTime before Update.
            Collider2D.Step(Time.deltaTime);
        }

        /// <summary>
        /// Runs frames of frameLength seconds until the given time has passed.
        /// </summary>
        public static void Run(float seconds, float frameLength = 0.02f)
        {
            for (int i = 0; i < Math.Round(seconds / frameLength); i++)
            {
                Frame(frameLength);
            }
        }

        /// <summary>
        /// Destroys everything and resets the clocks, tweens and devices, ready for a fresh scene load.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject gameObject in _objects.ToArray())
            {
                DestroyTree(gameObject);
            }

            _objects.Clear();
            _coroutines.Clear();
            DG.Tweening.DOTween.Clear();
            Collider2D._contacts.Clear();
            Time.time = 0f;
            Time.timeSinceLevelLoad = 0f;
            Time.timeScale = 1f;
            Input.mousePosition = Vector3.zero;
            Input.SetMouseButton(0, false);
            Input.touches.Clear();
        }

        internal static IEnumerable<Component> ActiveComponents()
        {
            foreach (GameObject gameObject in _objects.ToArray())
            {
                if (gameObject.activeInHierarchy)
                {
                    foreach (Component component in gameObject._components.ToArray())
                    {
                        yield return component;
                    }
                }
            }
        }

        internal static void Send(Component component, string message, params object[] arguments)
        {
            Type type = component.GetType();
            if (!_messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                _messages[(type, message)] = method;
            }

            method?.Invoke(component, arguments);
        }

        internal static void Awake(Component component)
        {
            if (!component._awoken && component)
            {
                component._awoken = true;
                // Only Awake is sent here, while Unity follows Awake with OnEnable for an enabled
                // behaviour.
                Send(component, "Awake");
            }
        }

        internal static void AwakeHierarchy(GameObject gameObject)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            foreach (Component component in gameObject._components.ToArray())
            {
                Awake(component);
            }

            foreach (Transform child in gameObject._transform._children.ToArray())
            {
                AwakeHierarchy(child.gameObject);
            }
        }

        internal static void DisableHierarchy(GameObject gameObject)
        {
            foreach (MonoBehaviour behaviour in gameObject._components.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour.enabled && behaviour._awoken)
                {
                    Send(behaviour, "OnDisable");
                }
            }

            foreach (Transform child in gameObject._transform._children.Where(child => child.gameObject.activeSelf).ToArray())
            {
                DisableHierarchy(child.gameObject);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { _owner = owner, _routine = routine };
            _coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in _coroutines.Where(coroutine => coroutine._owner == owner))
            {
                coroutine._stopped = true;
            }
        }

        internal static void StopInactiveCoroutines()
        {
            foreach (Coroutine coroutine in _coroutines.Where(coroutine => !coroutine._owner || !coroutine._owner.gameObject.activeInHierarchy))
            {
                coroutine._stopped = true;
            }
        }

        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            CopyTree(source, map);
            foreach (Object copy in map.Values)
            {
                RemapFields(copy, map);
            }

            GameObject root = (GameObject)map[source];
            root.name = source.name + "(Clone)";
            root._transform.SetParent(parent, false);
            _objects.AddRange(map.Values.OfType<GameObject>());
            AwakeHierarchy(root);
            return (T)map[original];
        }

        /// <summary>
        /// Destruction takes effect at once and sends neither OnDisable nor OnDestroy. Unity delays
        /// Destroy to the end of the frame and sends both to active behaviours.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject._transform._parent?._children.Remove(gameObject._transform);
                DestroyTree(gameObject);
            }
            else if (obj is Component component)
            {
                component._gameObject._components.Remove(component);
            }

            if (obj)
            {
                obj._destroyed = true;
            }
        }

        private static bool Runs(MonoBehaviour behaviour) => behaviour && behaviour.enabled && behaviour._awoken && behaviour.gameObject.activeInHierarchy;

        private static void Step(Coroutine coroutine)
        {
            if (!coroutine._owner || !coroutine._routine.MoveNext())
            {
                _coroutines.Remove(coroutine);
                return;
            }

            coroutine._resumeFrame = _frameCount;
            // Any yielded value other than WaitForSeconds, such as another coroutine or a
            // WaitUntil, just resumes next frame, where Unity would wait on it.
            coroutine._resumeTime = coroutine._routine.Current is WaitForSeconds wait ? Time.time + wait._seconds : 0f;
        }

        private static void DestroyTree(GameObject gameObject)
        {
            gameObject._destroyed = true;
            _objects.Remove(gameObject);
            foreach (Component component in gameObject._components)
            {
                component._destroyed = true;
            }

            foreach (Transform child in gameObject._transform._children.ToArray())
            {
                DestroyTree(child.gameObject);
            }
        }

        private static void CopyTree(GameObject gameObject, Dictionary<Object, Object> map)
        {
            map[gameObject] = gameObject.ShallowCopy();
            foreach (Component component in gameObject._components)
            {
                Component copy = (Component)component.ShallowCopy();
                copy._awoken = false;
                copy._started = false;
                map[component] = copy;
            }

            foreach (Transform child in gameObject._transform._children)
            {
                CopyTree(child.gameObject, map);
            }
        }

        /// <summary>
        /// Points every reference into the copied hierarchy at its copy, and gives each copy lists of its own.
        /// </summary>
        private static void RemapFields(object copy, Dictionary<Object, Object> map)
        {
            object Remap(object value) => value is Object obj && map.TryGetValue(obj, out Object mapped) ? mapped : value;

            for (Type type = copy.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(copy);
                    if (value is Array array)
                    {
                        Array arrayCopy = (Array)array.Clone();
                        for (int i = 0; i < arrayCopy.Length; i++)
                        {
                            arrayCopy.SetValue(Remap(arrayCopy.GetValue(i)), i);
                        }

                        field.SetValue(copy, arrayCopy);
                    }
                    else if (value is IList list && value.GetType().IsGenericType)
                    {
                        IList listCopy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list)
                        {
                            listCopy.Add(Remap(item));
                        }

                        field.SetValue(copy, listCopy);
                    }
                    else
                    {
                        // Every field is copied, private and unserialized ones included, and a
                        // dictionary or other object outside the hierarchy stays shared with the
                        // original. Unity's Instantiate copies only serialized fields.
                        field.SetValue(copy, Remap(value));
                    }
                }
            }
        }
    }
}
