/*
 * At Start, picks the first inspector-set group whose aspect matches the main camera's and moves
 * each listed transform to its stored local position. When no group matches, nothing changes.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;

namespace Assets.Scripts
{
    public class UIAspectFixer : MonoBehaviour
    {
        /// <summary>
        /// The values are the camera aspect times 10, truncated: 16:9 gives 17, 4:3 gives 13 and
        /// 3:2 gives 15.
        /// </summary>
        public enum Aspects
        {
            //Last x3_2 is actually 1.5
            x16x9 = 17,
            x4x3 = 13,
            x3x2 = 15
        }

        [Serializable]
        public class FixRecord
        {
            [SerializeField]
            private Transform _transform;
            [SerializeField]
            private Vector3 _setPosition;

            public void Fix()
            {
                _transform.localPosition = _setPosition;
            }
        }
        [Serializable]
        public class FixGroup
        {
            [SerializeField]
            private Aspects _aspect;
            [SerializeField]
            private FixRecord[] _records;
            public Aspects Aspect
            {
                get
                {
                    return _aspect;
                }
            }
            public FixRecord[] Records
            {
                get
                {
                    return _records;
                }
            }
        }
        [SerializeField] private FixGroup[] _groups;
        [UsedImplicitly]
        private void Start()
        {
            var group = GetFixGroup();
            if (group == null)
            {
                return;
            }
            for (int i = 0; i < group.Records.Length; i++)
            {
                var rec = group.Records[i];
                rec.Fix();
            }
        }

        private FixGroup GetFixGroup()
        {
            // The cast truncates, so any aspect from 1.7 up to just under 1.8 maps to 17. A 2:1
            // camera gives 20, which is none of the named members. When aspects repeat, the
            // earlier group wins.
            var asp = (Aspects) (int) (10*Camera.main.aspect);
            for (int i = 0; i < _groups.Length; i++)
            {
                if (_groups[i].Aspect == asp)
                {
                    return _groups[i];
                }
            }
            return null;
        }
    }
}
