/*
 * Abstracts clipboard text access: EditorBoard uses Unity's system copy buffer, and AndroidBoard
 * calls a native clipboard class.
 */
using UnityEngine;

internal interface IBoard {
        void SetText(string str);
        string GetText();
}

class EditorBoard : IBoard {
        public void SetText(string str) {
                GUIUtility.systemCopyBuffer = str;
        }

        public string GetText() {
                return GUIUtility.systemCopyBuffer;
        }
}

class AndroidBoard : IBoard {
        /// <summary>
        /// Both methods call static methods named setText and getText on this Java class.
        /// </summary>
        AndroidJavaClass cb = new AndroidJavaClass ("jp.ne.donuts.uniclipboard.Clipboard");

        public void SetText(string str) {
                Debug.Log("Set Text At AndroidBoard: " + str);
                cb.CallStatic("setText", str);
        }

        public string GetText() {
                return cb.CallStatic<string> ("getText");
        }
}
