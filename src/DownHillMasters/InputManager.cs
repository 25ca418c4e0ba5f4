using UnityEngine;

namespace DownHillMasters
{
    /// <summary>
    /// Persistent singleton that turns an Escape press into a call on a static delegate.
    /// </summary>
    public class InputManager : MonoBehaviour
    {
        // 싱글는 유일 하나여야 하니까 static으로 할당하겠다.
        private static InputManager instance;
        /// <summary>
        /// 게임 안드로이드 기기의 뒤로가기 이벤트
        /// </summary>
        public static EventDelegate escClickAction;
        public static EventDelegate<bool> joyStickButton;
        public static EventDelegate<float> analogStickInput;

        public delegate void EventDelegate();
        public delegate void EventDelegate<T>(T value);

        private bool esc;
        /// <summary>
        /// Created lazily on first use. Awake also marks it DontDestroyOnLoad, so it survives scene
        /// loads either way.
        /// </summary>
        public static InputManager Instance()
        {
            if (instance == null)
            {
                instance = new GameObject().AddComponent<InputManager>();
                DontDestroyOnLoad(instance.gameObject);
                instance.gameObject.name = "InputManager";
            }

            return instance;
        }
        /// <summary>
        /// 인풋매니저 초기화 함수 - 뒤로가기 이벤트를 외부에서 세팅할 수 있다. Action을 이용 외부에서 원하는 행위를 하도록
        /// </summary>
        /// <param name="newEscAction"></param>
        public void Init_ESCAction(System.Action newEscAction)
        {
            // Replaces any earlier handler. Only one Escape action is kept at a time.
            escClickAction = new EventDelegate(newEscAction);
        }
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }
        private void Update()
        {
            // The esc flag makes a held key fire once per press. It is cleared only on key up.
            if (!esc && Input.GetKeyDown(KeyCode.Escape))
            {
                esc = true;
                if (escClickAction != null)
                {
                    escClickAction();
                }
            }
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                esc = false;
            }
        }
    }
}
