/*
 * Asks for an editor to be opened for one component, which is named by a Guid, with an editor kind
 * and an item Type. The constructor is private, so outside code gets an instance only from the
 * static CreateEditorByItem, which fills all three values in one call. The setters stay public, so
 * whoever holds the message can still change any value afterwards.
 */
namespace Components.ViewModel.Messages
{
    using System;
    using System.Runtime.CompilerServices;

    public class OpenEditorForComponentRequestMessage
    {
        #region private fields

        private Guid _ComponentId;
        private OpenEditorForComponentType _EditorType;
        private Type _ItemType;

        #endregion

        #region constructor

        /// <summary>
        /// Because this constructor is private, the factory below is the only way to create an
        /// instance from outside the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private OpenEditorForComponentRequestMessage()
        {
        }

        /// <summary>
        /// The values are assigned without checks, so a null itemType and any Guid are stored
        /// exactly as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OpenEditorForComponentRequestMessage CreateEditorByItem(Guid componentId, OpenEditorForComponentType editorType, Type itemType)
        {
            var openEditorForComponentRequestMessage = new OpenEditorForComponentRequestMessage();

            openEditorForComponentRequestMessage.ComponentId = componentId;
            openEditorForComponentRequestMessage.EditorType = editorType;
            openEditorForComponentRequestMessage.ItemType = itemType;

            return openEditorForComponentRequestMessage;
        }

        #endregion

        #region public properties

        public Guid ComponentId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._ComponentId; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._ComponentId = value; }
        }

        public OpenEditorForComponentType EditorType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._EditorType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._EditorType = value; }
        }

        public Type ItemType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._ItemType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._ItemType = value; }
        }
        #endregion
    }
}
