/*
 * Shows a message with either one Confirm button or a Yes/No pair and reports the clicked button
 * to DlgBase through ReturnDlg as OK, Yes or No.
 */
using System;
using UnityEngine;

    public class DlgSimpleText : DlgBase
    {
        [SerializeField] private UILabel labelText = null;
        [SerializeField] private UIImageButton buttonConfirm = null;
        [SerializeField] private UIImageButton buttonYes = null;
        [SerializeField] private UIImageButton buttonNo = null;

        [SerializeField] private GameObject objButtonSetConfirm = null;
        [SerializeField] private GameObject objButtonSetYesNo = null;

        /// <summary>
        /// Wires all three buttons whatever the type; only which button set is visible differs.
        /// </summary>
        private void Init(string text)
        {
            UIEventListener.Get(buttonConfirm.gameObject).onClick = OnClickBtnDlgConfirm;
            UIEventListener.Get(buttonYes.gameObject).onClick = OnClickBtnDlgYes;
            UIEventListener.Get(buttonNo.gameObject).onClick = OnClickBtnDlgNo;

            labelText.text = text;
        }

        public void Init(string text, Type type)
        {
            Init(text);
            // Only activates the matching button set and never deactivates the other one; Type.Max
            // matches no case, so no set is activated.
            switch (type)
            {
                case Type.Confirm:
                    objButtonSetConfirm.SetActive(true);
                    break;
                case Type.YesNo:
                    objButtonSetYesNo.SetActive(true);
                    break;
            }
        }

        private void OnClickBtnDlgConfirm(GameObject go)
        {
            ReturnDlg(DlgReturnValue.OK);
        }

        /// <summary>
        /// Acts the same as a Yes click; passing null works because the handler ignores its
        /// argument.
        /// </summary>
        public void OnClickBtnDlgYesTutorial()
        {
            OnClickBtnDlgYes(null);
        }

        private void OnClickBtnDlgYes(GameObject go)
        {
            ReturnDlg(DlgReturnValue.Yes);
        }

        private void OnClickBtnDlgNo(GameObject go)
        {
            ReturnDlg(DlgReturnValue.No);
        }

        public enum Type
        {
            Confirm,
            YesNo,

            Max
        }
    }
