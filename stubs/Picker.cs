// Stand-in for the Picker asset (a scrolling column of items to pick from), with no scrolling:
// items are children of the picker's content object, each with a Text, and the host selects one.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Picker
{
    public class PickerScrollRect : MonoBehaviour
    {
        /// <summary>Nothing scrolls here, so the column is always at rest.</summary>
        public Vector2 velocity;
    }

    public class StringPicker : MonoBehaviour
    {
        public GameObject content;
        public PickerScrollRect scrollRect;
        /// <summary>Called with the item the user picks.</summary>
        public UnityEvent<GameObject> onSelectItem = new UnityEvent<GameObject>();
        GameObject selectedItem;

        public void AddItem(string text)
        {
            var item = new GameObject(text);
            item.AddComponent<Text>().text = text;
            item.transform.SetParent(content.transform, false);
        }

        public GameObject GetSelectedItem() { return selectedItem; }

        public PickerScrollRect GetPickerScrollRect(int column) { return scrollRect; }

        /// <summary>Host side: the user picks the item showing text; false when there is none.</summary>
        public bool Select(string text)
        {
            var item = content.transform.Cast<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.GetComponent<Text>().text == text);
            if (item == null) return false;
            selectedItem = item;
            onSelectItem.Invoke(item);
            return true;
        }
    }
}
