/*
 * Base for board activities that run once: a subclass implements BeginActivity and calls
 * OnActivityEnded when its work finishes, which marks the activity complete and invokes the
 * optional completion delegate.
 */
namespace GalnoVex
{
    public abstract class AbstractBoardActivity : IBoardActivity
    {
        #region Constructors

        public AbstractBoardActivity()
        {
            IsComplete = false;
        }

        #endregion

        #region Events

        /// <summary>
        /// IsComplete is set before the delegate runs, so a handler already sees the activity as
        /// finished.
        /// </summary>
        protected virtual void OnActivityEnded()
        {
            IsComplete = true;

            if (OnActivityComplete != null)
            {
                OnActivityComplete();
            }
        }

        #endregion

        #region Properties

        public bool IsComplete { get; protected set; }

        public bool Paused { get; set; }

        public OnActivityCompleteDelegate OnActivityComplete { get; set; }

        #endregion

        #region Methods

        public abstract void BeginActivity();

        #endregion
    }
}
