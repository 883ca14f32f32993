using System;
using System.Collections;
using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
	public class TxAttachmentCollection : CollectionBase
	{	
        #region Private Variables

        private int _iMaxNumOfAttachment;

        #endregion Variables

        #region Public Properties

        public int MaxNumOfAttachment
        {
            get
            {
                // An unset limit or a limit of zero counts as 1. Negative values are kept as they
                // are.
                if (_iMaxNumOfAttachment == 0)
                {
                    _iMaxNumOfAttachment = 1;
                }
                return _iMaxNumOfAttachment;
            }
            set
            {
                _iMaxNumOfAttachment = value;
            }
        }

        #endregion Public Properties
        
        #region Public Method

        public void Add(TxAttachment anAttachment)
		{
			// When the limit is reached the item is dropped with only a dialog, so the caller
			// cannot tell whether it was added.
			if(this.List.Count < this.MaxNumOfAttachment)
			{
				List.Add(anAttachment);
            }
			else
			{
				TxMessageDialog.Show("Maximum allowable attachments has been added!");
			}
		}
		
		public void Remove(Int32 index)
		{
			// Check to see if there is an attachment at the supplied index.
			if (index > Count - 1 || index < 0)
			{
				// An invalid index shows a dialog instead of throwing.
				TxMessageDialog.Show ("Index not valid!");
			}
			else
			{
				List.RemoveAt(index);
			}
		}
	
		/// <summary>
		/// There is no bounds check here, so an out-of-range index throws from the underlying list.
		/// </summary>
		public TxAttachment Item(Int32 Index)
		{
			// The appropriate item is retrieved from the List object and
			// explicitly cast to the TxAttachment type, then returned to the
			// caller.
			return (TxAttachment) List[Index];
		}

        #endregion Public Methods       
    }
}
