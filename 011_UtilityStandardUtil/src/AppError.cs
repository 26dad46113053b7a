/*
 * Represents one validation message: an optional field name, message key, main and second message
 * text, error code, and flags for error versus warning, info, overridable and whether a key was
 * supplied. Each constructor fills a different subset of these fields, and any field it skips
 * keeps its initializer, so IsError starts true and the other flags start false. The get/is
 * methods and the properties read the same private fields, so a value set through a property is
 * returned by the matching method. Equality looks only at error code and message, and AppErrors
 * collects instances of this class.
 */
using System;

namespace Utility.Standard.Util
{
    [Serializable]
    public class AppError
    {
        // Constructors 
        public AppError()
        {
        }
        /// <summary>
        /// Supplying a messageKey marks the error as keyed; _isError is not touched, so it keeps
        /// its default true and this builds an error, not a warning.
        /// </summary>
        public AppError(string fieldName, string messageKey, string message, string errorCode)
        {
            this.messageKey = messageKey;
            this.fieldName = fieldName;
            this.message = message;
            this.errorCode = errorCode;
            _isKeySet = true;
        }

        /// <summary>
        /// Same as the four-string form, but also keeps a second text in message2.
        /// </summary>
        public AppError(string fieldName, string messageKey, string message, string msg2, string errorCode)
        {
            this.messageKey = messageKey;
            this.fieldName = fieldName;
            this.message = message;
            this.message2 = msg2;
            this.errorCode = errorCode;
            _isKeySet = true;
        }


        public AppError(string fieldName, string message, string errorCode)
        {
            this.fieldName = fieldName;
            this.message = message;
            this.errorCode = errorCode;
            _isKeySet = false;
        }

        // add warning flag
        public AppError(string fieldName, string messageKey, string message, string errorCode, bool isError)
        {
            // Passing isError false yields a warning; unlike the overload with a trailing string,
            // isInfo stays false here.
            this.messageKey = messageKey;
            this.fieldName = fieldName;
            this.message = message;
            this.errorCode = errorCode;
            _isKeySet = true;
            _isError = isError;
        }

        /// <summary>
        /// The isInfo string's value is never read; it only selects this overload. Example: isError
        /// false gives IsError false and IsInfo true, while isError true leaves IsInfo false.
        /// </summary>
        public AppError(string fieldName, string messageKey, string message, string errorCode, bool isError, string isInfo)
        {
            this.messageKey = messageKey;
            this.fieldName = fieldName;
            this.message = message;
            this.errorCode = errorCode;
            _isKeySet = true;
            _isError = isError;
            if (!isError)
            {
                this.isInfo = true;
            }
        }

        // add warning flag
        public AppError(string fieldName, string messageKey, string message, string msg2, string errorCode, bool isError)
        {
            this.messageKey = messageKey;
            this.fieldName = fieldName;
            this.message = message;
            this.message2 = msg2;
            this.errorCode = errorCode;
            _isKeySet = true;
            _isError = isError;
        }

        /// <summary>
        /// Combines the second message with the same isError-driven info rule as the overload
        /// without msg2.
        /// </summary>
        public AppError(string fieldName, string messageKey, string message, string msg2, string errorCode, bool isError, string isInfo)
        {
            this.messageKey = messageKey;
            this.fieldName = fieldName;
            this.message = message;
            this.message2 = msg2;
            this.errorCode = errorCode;
            _isKeySet = true;
            _isError = isError;
            if (!isError)
            {
                this.isInfo = true;
            }
        }

        // add warning flag
        public AppError(string fieldName, string message, string errorCode, bool isError)
        {
            this.fieldName = fieldName;
            this.message = message;
            this.errorCode = errorCode;
            // No messageKey is taken, so the error is marked unkeyed even though messageKey stays
            // null either way.
            _isKeySet = false;
            _isError = isError;
        }

        /// <summary>
        /// Unkeyed variant of the info rule: IsInfo becomes true only when isError is false, and
        /// the string's content is ignored.
        /// </summary>
        public AppError(string fieldName, string message, string errorCode, bool isError, string isInfo)
        {
            this.fieldName = fieldName;
            this.message = message;
            this.errorCode = errorCode;
            _isKeySet = false;
            _isError = isError;
            if (!isError)
            {
                this.isInfo = true;
            }
        }

        /// <summary>
        /// Only the message is set, so the result is an error (IsError true), unkeyed, not
        /// overridable and not info, with every other string null. AppErrors.addAppError(string)
        /// builds its entries with this constructor.
        /// </summary>
        public AppError(string message)
        {
            this.message = message;
        }

        public AppError(string message, bool isError) // add warning flag
        {
            this.message = message;
            _isError = isError;

        }

        /// <summary>
        /// isOverride is stored exactly as given, with no isInternal check, unlike the
        /// four-argument form.
        /// </summary>
        public AppError(string message, bool isError, bool isOverride)
        {
            this.message = message;
            _isError = isError;
            _isOverridable = isOverride;
        }

        /// <summary>
        /// forInfo's content is unused; passing isError false also sets IsInfo.
        /// </summary>
        public AppError(string message, bool isError, string forInfo)
        {
            this.message = message;
            _isError = isError;
            if (!isError)
            {
                this.isInfo = true;
            }

        }

        public AppError(string message, bool isError, bool isOverride, bool isInternal)
        {
            this.message = message;
            _isError = isError;
            // Overridable only when both flags are true. Example: (msg, true, true, false) leaves
            // IsOverridable false.
            if (isOverride && isInternal)
            {
                _isOverridable = isOverride;
            }
        }

        /// <summary>
        /// Chains to the four-argument form, so the isInternal gate on overriding still applies.
        /// </summary>
        public AppError(string fieldName, string message, bool isError, bool isOverride, bool isInternal)
            : this(message, isError, isOverride, isInternal)
        {
            this.fieldName = fieldName;
        }

        /// <summary>
        /// Runs through the five- and four-argument constructors, then sets isInfo straight from
        /// the bool regardless of isError, so an entry can be both an error and info here.
        /// </summary>
        public AppError(string fieldName, string message, bool isError, bool isOverride, bool isInfo, bool isInternal)
            : this(fieldName, message, isError, isOverride, isInternal)
        {
            this.fieldName = fieldName;
            this.isInfo = isInfo;
        }

        /// <summary>
        /// Chains to the three-argument form, so isOverride applies without any isInternal check.
        /// </summary>
        public AppError(string fieldName, string message, bool isError, bool isOverride)
            : this(message, isError, isOverride)
        {
            this.fieldName = fieldName;
        }


        // Default access is private
        private string message2;
        private string fieldName = null;
        private string message = null;
        private string messageKey = null;
        private string errorCode = null;
        /// <summary>
        /// True only when a constructor taking a messageKey ran or the IsKeySet setter was used; it
        /// is not derived from messageKey being non-null.
        /// </summary>
        private bool _isKeySet = false;
        /// <summary>
        /// AppErrors.isErrorFound relies on this flag, so constructors that take no isError count
        /// as errors.
        /// </summary>
        private bool _isError = true;
        private bool _isOverridable = false;
        private bool isInfo = false;

        public string getErrorCode()
        {
            return errorCode;
        }

        public string getFieldName()
        {
            return fieldName;
        }

        public string getMessage()
        {
            return message;
        }

        public bool isKeySet()
        {
            return _isKeySet;
        }

        public string getMessageKey()
        {
            return messageKey;
        }

        public string getMessage2()
        {
            return message2;
        }

        public bool isError()
        {
            return _isError;
        }

        public bool getisOverridable()
        {
            return _isOverridable;
        }

        public string Message2
        {
            get
            {
                return this.message2;
            }
            set
            {
                this.message2 = value;
            }
        }

        public string FieldName
        {
            get
            {
                return fieldName;
            }
            set
            {
                fieldName = value;
            }
        }

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        public string MessageKey
        {
            get
            {
                return messageKey;
            }
            set
            {
                messageKey = value;
            }
        }

        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }

        public bool IsKeySet
        {
            get
            {
                return _isKeySet;
            }
            set
            {
                _isKeySet = value;
            }
        }

        public bool IsError
        {
            get
            {
                return _isError;
            }
            set
            {
                _isError = value;
            }
        }

        public bool IsOverridable
        {
            get
            {
                return _isOverridable;
            }
            set
            {
                _isOverridable = value;
            }
        }

        public bool IsInfo
        {
            get
            {
                return isInfo;
            }
            set
            {
                isInfo = value;
            }
        }

        /// <summary>
        /// Matches on errorCode and message only, using case-sensitive ordinal string equality;
        /// fieldName, key and flags are ignored. The argument must be non-null because its fields
        /// are read directly.
        /// </summary>
        public bool Equals(AppError other)
        {
            if (this.errorCode == other.errorCode && this.message == other.message)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gives the same errorCode-and-message match, but returns false when the argument is null
        /// or not an AppError.
        /// </summary>
        public bool equals(Object branelorError)
        {
            //Better way to compare both the class object is by comparing errorCode and Message
            AppError errorToBeCompare = branelorError as AppError;

            if (errorToBeCompare != null)
            {
                if (this.errorCode == errorToBeCompare.errorCode && this.message == errorToBeCompare.message)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
