/*
 * Keeps a list of AppError entries in a plain array that is rebuilt and replaced whenever
 * something is added. A null array stands for an empty list, and size reports it as 0. addAppError
 * drops an entry whose message matches an existing one ignoring case, and addAppErrors merges
 * another collection either through that check or by appending everything. isErrorFound tells
 * whether any entry is a real error rather than a warning. getIrpError/setIrpError and the
 * AppError and IrpError properties all read and write the same array.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Utility.Standard.Util
{
    [Serializable]
    public class AppErrors
    {
        // Defalut access is private
        private AppError[] irpError = null;

        public AppError[] getIrpError()
        {
            return this.irpError;
        }

        public void setIrpError(AppError[] errors)
        {
            this.irpError = errors;
        }

        public AppError[] AppError
        {
            get
            {
                return irpError;
            }
            set
            {
                irpError = value;
            }
        }

        public AppErrors()
        {
        }

        public int size()
        {
            if (irpError == null)
                return 0;
            else
                return irpError.Length;
        }

        public void addAppErrors(AppErrors error)
        {
            try
            {
                // Each incoming entry goes through addAppError, so message duplicates are dropped,
                // even within the incoming set. Example: existing ["A"] merged with ["a","B"]
                // gives ["A","B"].
                if (error != null && error.IrpError != null && error.IrpError.Length != 0)
                {
                    foreach (AppError objError in error.IrpError)
                    {
                        addAppError(objError);
                    }
                }
                // After this call the array is non-null, an empty array if nothing was added.
                if (this.irpError == null)
                {
                    this.irpError = new List<AppError>().ToArray();
                }

            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Exception in AppErrors.addAppErrors():" + ex.Message, ex);
            }
        }


        public void addAppErrors(AppErrors error, bool isDuplicateRequired)
        {
            List<AppError> errorsList = new List<AppError>();
            try
            {
                int count = 0;

                // False means the duplicate-checking merge; true appends every entry unchecked.
                if (!isDuplicateRequired)
                {
                    addAppErrors(error);
                    return;
                }

                // Existing entries are copied first, then incoming ones, preserving order; with
                // both sides null the result is an empty array.
                if (irpError != null)
                {
                    while (count < irpError.Length)
                    {
                        errorsList.Add(irpError[count]);
                        count++;
                    }
                }

                if (error != null && error.getIrpError() != null && error.getIrpError().Length != 0)
                {
                    count = 0;

                    while (count < error.getIrpError().Length)
                    {
                        errorsList.Add(error.getIrpError()[count]);
                        count++;
                    }
                }
                irpError = errorsList.ToArray();
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Exception in AppErrors.addAppErrors(): " + ex.Message, ex);
            }
        }

        public bool isErrorFound()
        {
            bool isFound = false;

            if (irpError != null && irpError.Length != 0)
            {
                int count = 0;
                // Stops at the first entry whose isError() is true; warnings and info entries
                // (IsError false) never make this return true.
                while (count < irpError.Length)
                {
                    if (!irpError[count].isError())
                    {
                    }
                    else
                    {
                        isFound = true;
                        break;
                    }
                    count++;
                }
            }
            return isFound;
        }

        public void addAppError(string error)
        {
            // An empty message is not added; otherwise it is wrapped by the message-only
            // constructor, so it counts as an error.
            if (!StringUtil.equalsIgnoreCase(error, string.Empty))
            {
                this.addAppError(new AppError(error));
            }
        }

        public void addAppError(AppError error)
        {
            ArrayList errorsList = new ArrayList();
            int count = 0;

            try
            {
                if (irpError != null)
                {
                    while (count < irpError.Length)
                    {
                        errorsList.Add(irpError[count]);
                        count++;
                    }

                    // Duplicates are judged by message text alone, ignoring case, which differs
                    // from AppError.Equals comparing errorCode and case-sensitive message. A match
                    // returns early and leaves the array unchanged.
                    Object[] objAppErrors = new Object[irpError.Length];

                    for (int i = 0; i < irpError.Length; i++)
                    {
                        objAppErrors[i] = irpError[i].getMessage();
                    }

                    foreach (Object o in objAppErrors)
                    {
                        if (StringUtil.equalsIgnoreCase((string)o, error.getMessage()))
                            return;
                    }
                }
                errorsList.Add(error);
                // A new array replaces the old one, so callers holding the previous array do not
                // see the added entry.
                irpError = (AppError[])errorsList.ToArray(typeof(AppError));

            }
            catch (Exception ex)
            {
                throw new Exception("Exception in AppErrors.addAppErrors(): " + ex.Message, ex);
            }
        }

        /// <summary>
        /// After clearing, size returns 0, and getIrpError returns null rather than an empty array.
        /// </summary>
        public void clear()
        {
            this.irpError = null;
        }
        public AppError[] IrpError
        {
            get
            {
                return irpError;
            }
            set
            {
                irpError = value;
            }
        }
    }
}
