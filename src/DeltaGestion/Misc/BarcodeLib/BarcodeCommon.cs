/*
 * Base for barcode encoders: it holds the raw input text and a list of error messages that builds
 * up across calls.
 */
namespace DeltaGestion.Misc.BarcodeLib
{
    using System.Collections.Generic;

    internal abstract class BarcodeCommon
    {
        protected string Raw_Data = "";
        protected List<string> _Errors = new List<string>();

        public string RawData => this.Raw_Data;

        public List<string> Errors => this._Errors;

        /// <summary>
        /// Records the message before throwing, so Errors still lists it after the exception is
        /// caught.
        /// </summary>
        public void Error(string ErrorMessage)
        {
            this._Errors.Add(ErrorMessage);
            throw new System.Exception(ErrorMessage);
        }
    }
}
