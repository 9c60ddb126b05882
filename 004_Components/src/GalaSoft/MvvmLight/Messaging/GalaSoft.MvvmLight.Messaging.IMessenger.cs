using System;

namespace GalaSoft.MvvmLight.Messaging
{
    /// <summary>
    /// Describes the Messenger class, which allows objects to exchange messages.
    /// </summary>
    public interface IMessenger
    {
        /// <summary>
        /// Registers a recipient for a type of message TMessage. The action
        /// parameter will be executed when a corresponding message is sent.
        /// <para>Registering a recipient does not create a hard reference to it,</para> 
        /// <para>so if this recipient is deleted, no memory leak is caused.</para>
        /// </summary>
        void Register<TMessage>(object recipient, Action<TMessage> action, bool keepTargetAlive = false);

        /// <summary>
        /// Registers a recipient for a type of message TMessage. The action
        /// parameter will be executed when a corresponding message is sent. See the receiveDerivedMessagesToo parameter
        /// for details on how messages deriving from TMessage (or, if TMessage is an interface, messages implementing TMessage) can be received too.
        /// <para>Registering a recipient does not create a hard reference to it,</para> 
        /// <para>so if this recipient is deleted, no memory leak is caused.</para>
        /// </summary>
        void Register<TMessage>(
            object recipient,
            bool receiveDerivedMessagesToo,
            Action<TMessage> action,
            bool keepTargetAlive = false);

        /// <summary>
        /// Registers a recipient for a type of message TMessage and a matching token. The action
        /// parameter will be executed when a corresponding message is sent.
        /// <para>Registering a recipient does not create a hard reference to it,</para> 
        /// <para>so if this recipient is deleted, no memory leak is caused.</para>
        /// </summary>
        void Register<TMessage>(object recipient, object token, Action<TMessage> action, bool keepTargetAlive = false);

        /// <summary>
        /// Registers a recipient for a type of message TMessage and a matching token. The action
        /// parameter will be executed when a corresponding message is sent. See the receiveDerivedMessagesToo parameter
        /// for details on how messages deriving from TMessage (or, if TMessage is an interface, messages implementing TMessage) can be received too.
        /// <para>Registering a recipient does not create a hard reference to it,</para> 
        /// <para>so if this recipient is deleted, no memory leak is caused.</para>
        /// </summary>
        void Register<TMessage>(
            object recipient,
            object token,
            bool receiveDerivedMessagesToo,
            Action<TMessage> action,
            bool keepTargetAlive = false);

        /// <summary>
        /// Sends a message to registered recipients. The message will
        /// reach all recipients that are registered for this message type
        /// using one of the Register methods.
        /// </summary>
        void Send<TMessage>(TMessage message);

        /// <summary>
        /// Sends a message to registered recipients. The message will
        /// reach only recipients that registered for this message type
        /// using one of the Register methods, and that are
        /// of the type TTarget.
        /// </summary>
        void Send<TMessage, TTarget>(TMessage message);

        /// <summary>
        /// Sends a message to registered recipients. The message will
        /// reach only recipients that registered for this message type
        /// using one of the Register methods with a matching token.
        /// </summary>
        void Send<TMessage>(TMessage message, object token);

        /// <summary>
        /// Unregisters a messager recipient completely. After this method
        /// is executed, the recipient will not receive any messages anymore.
        /// </summary>
        void Unregister(object recipient);

        /// <summary>
        /// Unregisters a message recipient for a given type of messages only. 
        /// After this method is executed, the recipient will not receive messages
        /// of type TMessage anymore, but will still receive other message types (if it
        /// registered for them previously).
        /// </summary>
        void Unregister<TMessage>(object recipient);

        /// <summary>
        /// Unregisters a message recipient for a given type of messages only and for a given token. 
        /// After this method is executed, the recipient will not receive messages
        /// of type TMessage anymore with the matching token, but will still receive other message types 
        /// or message with other tokens (if it
        /// registered for them previously).
        /// </summary>
        void Unregister<TMessage>(object recipient, object token);

        /// <summary>
        /// UnRegisters a message recipient for a given type of messages and for a given action. 
        /// After this method is executed, the recipient will not receive messages
        /// of type TMessage anymore with the matching action, but will still receive other message types 
        /// or with other actions (if it
        /// registered for them previously). Other instances that are registered for the same message
        /// type and action parameter(s) are not unregistered due to the underlying use of weak references.
        /// </summary>
        void Unregister<TMessage>(object recipient, Action<TMessage> action);

        /// <summary>
        /// UnRegisters a message recipient for a given type of messages, for a given action and matching token. 
        /// After this method is executed, the recipient will not receive messages
        /// of type TMessage anymore with the matching action and the matching token, 
        /// but will still receive other message types, other actions or the same action with another token (if it
        /// registered for them previously). 
        /// Other instances that are registered for the same message
        /// type and action parameter(s) are not unregistered due to the underlying use of weak references.
        /// </summary>
        void Unregister<TMessage>(object recipient, object token, Action<TMessage> action);
    }
}
