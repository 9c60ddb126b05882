/*
 * Proposes a unique name by splitting the requested name and every existing name into a base text
 * and an optional number after the last space. The constructor does the splitting once. It keeps
 * only the existing entries whose base matches the request's base (ordinal, case-sensitive) and
 * sorts them by number. GetNumberedName then takes either the next number above the highest or the
 * lowest free number from 1.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using System.Linq;

namespace Components.SystemExt
{
    public class TextNumberedNaming
    {
        private readonly string _userInput;
        /// <summary>
        /// The requested name split into base and number; Contains compares it with entries by both
        /// key and value.
        /// </summary>
        private KeyValuePair<string, int?> _userInputItem;
        private List<string> _existingList;
        private List<KeyValuePair<string, int?>> _existingKvPs;
        /// <summary>
        /// Existing entries with the request's base, in ascending order of number with unnumbered
        /// entries first.
        /// </summary>
        private List<KeyValuePair<string, int?>> _userInputKvPs;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextNumberedNaming(string input, List<string> existingList)
        {
            _userInput = input;
            _existingList = existingList;
            Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize()
        {
            // The order matters: the list must exist and the request must be split before existing
            // items are filtered by its base.
            InitializeBaseData();
            InitializeUserInput();
            InitializeExistingItems();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeBaseData()
        {
            // A null list counts as no existing names.
            if (_existingList == null)
            {
                _existingList = new List<string>();
            }

            _existingKvPs = new List<KeyValuePair<string, int?>>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeUserInput()
        {
            _userInputItem = GetNameNumberSplit(_userInput);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeExistingItems()
        {
            foreach (string item in _existingList)
            {
                KeyValuePair<string, int?> kvP = GetNameNumberSplit(item);
                _existingKvPs.Add(kvP);
            }

            _userInputKvPs = _existingKvPs.FindAll(x => { return x.Key == _userInputItem.Key; });
            // The default comparer for int? sorts null before any number. So Last() holds the
            // highest number, and its Value is null only when every matching entry is unnumbered.
            _userInputKvPs = _userInputKvPs.OrderBy(item => item.Value).Select(item => item).ToList();
        }

        /// <summary>
        /// Liefert den Userinput gesplittet in Name, Nummer Dictionary
        /// </summary>
        /// <param name="item">z.B. Testname 3</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private KeyValuePair<string, int?> GetNameNumberSplit(string item)
        {
            // Trailing spaces are dropped first. "Testname 3" gives ("Testname", 3). "Test abc",
            // "Testname" and " 5" keep the whole trimmed text with no number; " 5" stays whole
            // because a space at index 0 is not split.
            item = item.TrimEnd(' ');
            int lastSpaceIndex = item.LastIndexOf(" ", StringComparison.Ordinal);

            if (lastSpaceIndex > 0)
            {
                string[] parts = { item.Substring(0, lastSpaceIndex), item.Substring(lastSpaceIndex + 1) };

                if (int.TryParse(parts[1], out int number))
                {
                    return new KeyValuePair<string, int?>(parts[0], number);
                }

                // When the tail is not an integer, the key is the whole trimmed text, not only the
                // part before the space.
                return new KeyValuePair<string, int?>(item, new int?());
            }
            else
            {
                return new KeyValuePair<string, int?>(item, new int?());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetNumberedName(bool returnFill)
        {
            string result;

            if (returnFill)
            {
                result = GetNameWithGapFillingNumber();
            }
            else
            {
                result = GetNameWithHighestNumber();
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetNameWithHighestNumber()
        {
            string result;

            // No existing entry shares the base, so the request is returned as typed.
            if (_userInputKvPs.Count == 0)
            {
                result = _userInput;
            }
            else
            {
                KeyValuePair<string, int?> newName;

                if (_userInputItem.Value != null)
                {
                    newName = _userInputItem;

                    // A numbered request whose base and number no entry matches is kept, rebuilt
                    // as "base number".
                    if (!_userInputKvPs.Contains(newName))
                    {
                        return _userInputItem.Key + " " + newName.Value;
                    }
                }
                else
                {
                    newName = new KeyValuePair<string, int?>(_userInputItem.Key, 1);
                }

                // If only unnumbered entries exist, numbering starts at 1. Otherwise the highest
                // number plus one is used: "Doc" against "Doc" and "Doc 2" gives "Doc 3".
                if (_userInputKvPs.Last().Value == null)
                {
                    result = newName.Key + " " + Conversions.ToString(1);
                }
                else
                {
                    result = _userInputItem.Key + " " + (_userInputKvPs.Last().Value + 1);
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetNameWithGapFillingNumber()
        {
            string result;

            if (_userInputKvPs.Count == 0)
            {
                result = _userInput;
            }
            else if (!_userInputKvPs.Contains(_userInputItem))
            {
                // The input's name is free: a plain name is returned without a number.
                result = _userInputItem.Value == null ? _userInputItem.Key : _userInputItem.Key + " " + _userInputItem.Value;
            }
            else if (_userInputKvPs.Last().Value == null)
            {
                // Only unnumbered entries share the base, so 1 is free.
                result = _userInputItem.Key + " " + Conversions.ToString(1);
            }
            else
            {
                // muss durchgesucht werden
                int counter = 1;

                // Counts up from 1 to the first number no entry uses: with "Doc", "Doc 1" and "Doc
                // 3" existing, the request "Doc" gives "Doc 2". The list is finite, so the loop
                // ends.
                while (true)
                {
                    KeyValuePair<string, int?> nameItem = new KeyValuePair<string, int?>(_userInputItem.Key, counter);

                    if (!_userInputKvPs.Contains(nameItem))
                    {
                        result = nameItem.Key + " " + nameItem.Value;
                        break;
                    }

                    counter = counter + 1;
                }
            }

            return result;
        }
    }
}
