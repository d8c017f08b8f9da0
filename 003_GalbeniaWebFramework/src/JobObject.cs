/*
 * Base for job objects that carry an HTTP session ID, a lazily created argument checker and a
 * progress reporter that writes messages into a queue. A job built with a parent uses the parent's
 * queue, recursively up to the root, so progress from nested jobs collects in one queue. Each
 * change made through the progressor, and each Log call, enqueues a JobProgressMessage under a
 * lock on that queue.
 */
using Galbenia.Common;
using Galbenia.Web.Framework.Internal;
using System;
using System.Collections.Generic;
namespace Galbenia.Web.Framework
{
    /// <summary>
    /// 表示一个 Asynchronous Facade 操作的对象
    /// </summary>
    public class JobObject
    {
        /// <summary>
        /// When set, MessageQueue delegates to this job and the job's own queue field is not used.
        /// </summary>
        private JobObject parent;

        #region 构造函数

        /// <summary>
        /// 创建对象 <see cref="JobObject"/> 的新实例
        /// </summary>
        public JobObject()
        {
        }

        /// <summary>
        /// 创建对象 <see cref="JobObject"/> 的新实例
        /// </summary>
        /// <param name="parent">共用其消息队列的父任务</param>
        public JobObject(JobObject parent)
        {
            this.parent = parent;
        }

        #endregion
        #region SessionID

        private string sessionId;

        /// <summary>
        /// 当前任务所在HTTP会话的SessionID
        /// </summary>
        public string SessionID
        {
            get { return sessionId; }
            set { sessionId = value; }
        }

        #endregion
        #region 属性
        /// <summary>
        /// 当前任务的参数判断工具
        /// </summary>
        public JobAssert Assert
        {
            get
            {
                if (assert == null)
                {
                    // Uses the runtime type's name, so messages name the concrete job subclass,
                    // for example "ExportJob" rather than JobObject.
                    assert = new JobAssert(this.GetType().Name);
                }
                return assert;
            }
        }
        private JobAssert assert;

        /// <summary>
        /// 当前任务的进度向导
        /// </summary>
        public JobProgressor Progressor
        {
            get
            {
                if (progressor == null)
                {
                    // The progressor captures the queue on first access; with a parent, that is
                    // the root job's queue.
                    progressor = new JobProgressor(this.MessageQueue);
                }
                return progressor;
            }
        }
        private JobProgressor progressor;

        internal Queue<JobProgressMessage> MessageQueue
        {
            get
            {
                if (parent != null)
                {
                    // Follows parents recursively, so a grandchild reaches the root's queue.
                    return parent.MessageQueue;
                }

                if (messageQueue == null)
                {
                    messageQueue = new Queue<JobProgressMessage>();
                }
                return messageQueue;
            }
        }
        private Queue<JobProgressMessage> messageQueue = new Queue<JobProgressMessage>();

        #endregion

        #region
        /// <summary>
        /// JobAssert
        /// </summary>
        public sealed class JobAssert
        {
            private string typeName;
            internal JobAssert(string typeName)
            {
                this.typeName = typeName;
            }
            /// <summary>
            /// 检查一个字符串是否非空
            /// </summary>
            public void NotEmpty(string str, string propName)
            {
                if (string.IsNullOrEmpty(str))
                {
                    // Thrown for both null and empty strings; the message names the job type and
                    // the missing property.
                    throw new InvalidOperationException(string.Format("{0} 要求填“{1}”属性", this.typeName, propName));
                }
            }
        }
        #endregion

        #region JobProgressor

        /// <summary>
        /// 任务进度向导
        /// </summary>
        public sealed class JobProgressor
        {
            private Queue<JobProgressMessage> messageQueue;

            internal JobProgressor(Queue<JobProgressMessage> messageQueue)
            {
                this.messageQueue = messageQueue;
            }

            #region Maximum
            /// <summary>
            /// NaN until first set. Because NaN never equals itself, assigning NaN always enqueues
            /// a message, while a repeated ordinary value is skipped.
            /// </summary>
            private double maximum = double.NaN;
            /// <summary>
            /// 任务最大值
            /// </summary>
            public double Maximum
            {
                get
                {
                    return this.maximum;
                }
                set
                {
                    // Maximum and Position are independent; nothing here keeps Position within
                    // Maximum.
                    if (this.maximum == value) return;
                    this.maximum = value;
                    AddProgressMessage(JobProgressMessageKind.SetMaximum, value);
                }
            }
            #endregion

            #region Position
            private double position = double.NaN;
            /// <summary>
            /// 任务当前值
            /// </summary>
            public double Position
            {
                get
                {
                    return this.position;
                }
                set
                {
                    // Example: setting Position to 5 and then to 5 again enqueues one SetPosition
                    // message, and setting 6 afterwards enqueues a second.
                    if (this.position == value) return;
                    this.position = value;
                    AddProgressMessage(JobProgressMessageKind.SetPosition, value);
                }
            }
            #endregion

            #region Status
            private string status;
            /// <summary>
            /// 任务状态
            /// </summary>
            public string Status
            {
                get
                {
                    return this.status;
                }
                set
                {
                    // Compared by string value; setting null when Status is already null adds
                    // nothing.
                    if (status == value) return;
                    status = value;
                    AddProgressMessage(JobProgressMessageKind.SetStatus, value);
                }
            }
            #endregion
            /// <summary>
            /// 标准日志记录,调用这个方法,web页面会显示Loging面板
            /// 默认会在message开始部分加入当前时间
            /// </summary>
            /// <param name="message">消息</param>
            public void Log(string message)
            {
                this.Log(message, true);
            }
            /// <summary>
            /// 标准日志记录,调用这个方法,web页面会显示Loging面板
            /// </summary>
            /// <param name="message">消息</param>
            /// <param name="addDateTime">是否在message开始部分加入当前时间</param>
            public void Log(string message, bool addDateTime)
            {
                if (addDateTime)
                {
                    // The prefix is DateUtils.TimeToStr of the local time, followed by one space
                    // before the message.
                    message = string.Format("{0} {1}", DateUtils.TimeToStr(DateTime.Now), message);
                }
                AddProgressMessage(JobProgressMessageKind.AddLog, message);
            }

            #region AddProgressMessage
            /// <summary>
            /// 向消息队列中添加消息
            /// </summary>
            internal void AddProgressMessage(JobProgressMessageKind messageKind, object value)
            {
                // Value holds a double for Maximum and Position and a string for Status and Log.
                JobProgressMessage message = new JobProgressMessage { MessageKind = messageKind, Value = value };
                // Locks on the queue itself, so a parent job and its children that share one queue
                // also share this lock.
                lock (this.messageQueue)
                {
                    this.messageQueue.Enqueue(message);
                }
            }
            #endregion
        }
        #endregion
    }
}
