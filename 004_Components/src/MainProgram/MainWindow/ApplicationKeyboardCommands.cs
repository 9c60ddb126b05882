/*
 * Gives the window one routed command for a fixed set of shortcuts and binds each shortcut to it.
 * AddApplicationKeyBindings builds the bindings fresh on every call and adds them to the given
 * window's input bindings. Each binding carries a text parameter naming its modifiers and key, so
 * a single handler of the command can tell which shortcut was pressed.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Components.SystemExt;

namespace MainProgram.MainWindow
{
    public sealed class ApplicationKeyboardCommands
    {
        // *******************************************
        // *******************************************
        //constructor
        // *******************************************
        // *******************************************

        private ApplicationKeyboardCommands() { }

        // *******************************************
        // *******************************************
        //Command properties
        // *******************************************
        // *******************************************

        private static readonly RoutedUICommand MyKeyboardShortcutCommand = new RoutedUICommand(
      "KeyboardShortcutCommand",
      "KeyboardShortcutCommand",
      typeof(ApplicationKeyboardCommands));

        /// <summary>
        /// The one command instance shared by every binding built below.
        /// </summary>
        public static RoutedUICommand KeyboardShortcutCommand
        {
            get
            {
                return MyKeyboardShortcutCommand;
            }
        }

        // *******************************************
        // *******************************************
        //methods
        // *******************************************
        // *******************************************
        public static void AddApplicationKeyBindings(Window sender)
        {
            // The bindings are new objects on each call, so calling this twice for the same window
            // adds every shortcut twice.
            foreach (KeyBinding keyBinding in CreateKeyBinding())
            {
                sender.InputBindings.Add(keyBinding);
            }
        }

        private static IList<KeyBinding> CreateKeyBinding()
        {
            // Produces 107 bindings: 24 function-key, 52 letter, 10 numpad, 10 digit, 4
            // plus/minus, 4 Insert/Delete and 3 Escape entries.
            List<KeyBinding> result = new List<KeyBinding>();

            //*********************************
            // define function keys
            for (Key key = Key.F1; key <= Key.F12; key += 1)
            {
                // The loops step through the Key enum by value. This works because F1 to F12, A to
                // Z, NumPad0 to NumPad9 and D0 to D9 each have consecutive values in it.
                result.Add(CreateKeyBindingItem(key, ModifierKeys.None));
                result.Add(CreateKeyBindingItem(key, ModifierKeys.Control));
            }

            //*********************************
            // define letter keys
            for (Key key = Key.A; key <= Key.Z; key += 1)
            {
                // Letters get only Ctrl and Ctrl+Shift; plain letters are left unbound.
                result.Add(CreateKeyBindingItem(key, ModifierKeys.Control));
                result.Add(CreateKeyBindingItem(key, ModifierKeys.Control | ModifierKeys.Shift));
            }
            // *********************************
            // define number keys
            for (Key key = Key.NumPad0; key <= Key.NumPad9; key += 1)
            {
                result.Add(CreateKeyBindingItem(key, ModifierKeys.Control));
            }
            // *********************************
            // define number keys
            for (Key key = Key.D0; key <= Key.D9; key += 1)
            {
                // D0 to D9 are the main-row digit keys, separate from the numpad keys above, and
                // both sets get Ctrl only.
                result.Add(CreateKeyBindingItem(key, ModifierKeys.Control));
            }

            // *********************************
            // define CTRL+ and CTRL-
            result.Add(CreateKeyBindingItem(Key.OemPlus, ModifierKeys.Control));
            result.Add(CreateKeyBindingItem(Key.OemMinus, ModifierKeys.Control));
            result.Add(CreateKeyBindingItem(Key.OemPlus, ModifierKeys.Control | ModifierKeys.Shift));
            result.Add(CreateKeyBindingItem(Key.OemMinus, ModifierKeys.Control | ModifierKeys.Shift));

            // *********************************
            //define insert, delte
            result.Add(CreateKeyBindingItem(Key.Insert, ModifierKeys.None));
            result.Add(CreateKeyBindingItem(Key.Delete, ModifierKeys.None));
            result.Add(CreateKeyBindingItem(Key.Delete, ModifierKeys.Control));
            result.Add(CreateKeyBindingItem(Key.Delete, ModifierKeys.Control | ModifierKeys.Shift));

            // define escape
            result.Add(CreateKeyBindingItem(Key.Escape, ModifierKeys.None));
            result.Add(CreateKeyBindingItem(Key.Escape, ModifierKeys.Shift));
            result.Add(CreateKeyBindingItem(Key.Escape, ModifierKeys.Control | ModifierKeys.Shift));

            return result;
        }

        private static KeyBinding CreateKeyBindingItem(Key key, ModifierKeys modifier)
        {
            // Every gesture maps to the same command; only the CommandParameter differs.
            KeyBinding keyBinding = new KeyBinding(KeyboardShortcutCommand, new KeyGesture(key, modifier));
            List<string> messages = new List<string>();

            // Modifier parts come in the fixed order Ctrl, Shift, Alt, always with the Left
            // prefix, followed by the key's enum name. For Ctrl+Shift+Delete the parts are
            // LeftCtrl, LeftShift and Delete, passed with the separator | to
            // TextConverter.ItemsToList.
            if ((modifier & ModifierKeys.Control) == ModifierKeys.Control)
            {
                messages.Add("LeftCtrl");
            }
            if ((modifier & ModifierKeys.Shift) == ModifierKeys.Shift)
            {
                messages.Add("LeftShift");
            }
            // No binding built above uses Alt, so this branch does not fire for them.
            if ((modifier & ModifierKeys.Alt) == ModifierKeys.Alt)
            {
                messages.Add("LeftAlt");
            }
            messages.Add(key.ToString());
            keyBinding.CommandParameter = TextConverter.ItemsToList(messages, "|");

            return keyBinding;
        }
    }
}
