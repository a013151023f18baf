/*
 * Holds an object's origin, offset and tween transforms, and update() combines them into a global
 * transform and a 2D affine matrix. When a parent bone is set, the result is relative to that
 * bone's matrix. setArmature keeps armature registration in step by removing the object from the
 * old armature before adding it to the new one. Dispose nulls every transform and the matrix, so
 * update cannot run afterwards.
 */
using System;
using DragonBones.Objects;
using Com.Norbenia.Geom;

namespace DragonBones.Core
{
	public class DBObject
	{
		public string Name;
		public object UserData;
		public bool FixedRotation;
		public Matrix _globalTransformMatrix;
		protected int _scaleType;
		public bool _isColorChanged;
		public DBTransform _global;
		protected DBTransform _origin;
		protected DBTransform _offset;
		public DBTransform _tween;
		protected bool _visible;
		protected Bone _parent;
		protected Armature _armature;

		public DBObject()
		{
			_global = new DBTransform();
			_origin = new DBTransform();
			_offset = new DBTransform();
			_tween = new DBTransform();
			// Tween scale is added to origin scale in update, so zero means no tweened change:
			// origin 1 plus tween 0, times offset 1, gives 1.
			_tween.ScaleX = _tween.ScaleY = 0f;
			_globalTransformMatrix = new Matrix(1f, 0f, 0f, 1f, 0f, 0f);
			_visible = true;
		}

		public DBTransform Global
		{
			get
			{
				return _global;
			}
		}

		public DBTransform Origin
		{
			get
			{
				return _origin;
			}
		}

		public DBTransform Offset
		{
			get
			{
				return _offset;
			}
		}

		/// <summary>
		/// Returns the same object as Offset.
		/// </summary>
		public DBTransform Node
		{
			get
			{
				return _offset;
			}
		}

		public virtual bool Visible
		{
			set
			{
				_visible = value;
			}
			get
			{
				return _visible;
			}
		}

		public Bone Parent
		{
			get
			{
				return _parent;
			}
		}

		public void setParent(Bone value)
		{
			_parent = value;
		}

		public Armature Armature
		{
			get
			{
				return _armature;
			}
		}

		public virtual void setArmature(Armature value)
		{
			if (_armature != null)
			{
				_armature.removeDBObject(this);
			}
			_armature = value;
			if (_armature != null)
			{
				_armature.addDBObject(this);
			}
		}

		public virtual void Dispose()
		{
			UserData = null;
			_parent = null;
			_armature = null;
			_global = null;
			_origin = null;
			_offset = null;
			_tween = null;
			_globalTransformMatrix = null;
		}

		public virtual void update()
		{
			// Scale is (origin + tween) times offset, so origin 2, tween 0.5 and offset 1 give 2.5
			// before any parent scaling.
			_global.ScaleX = (_origin.ScaleX + _tween.ScaleX) * _offset.ScaleX;
			_global.ScaleY = (_origin.ScaleY + _tween.ScaleY) * _offset.ScaleY;
			if (_parent != null)
			{
				float x = _origin.X + _offset.X + _tween.X;
				float y = _origin.Y + _offset.Y + _tween.Y;
				Matrix parentMatrix = _parent._globalTransformMatrix;

				// The local position goes through the parent's matrix as x' = A*x + C*y + Tx and
				// y' = B*x + D*y + Ty. The result is only current if the parent's matrix has
				// already been updated.
				_globalTransformMatrix.Tx = _global.X = parentMatrix.A * x + parentMatrix.C * y + parentMatrix.Tx;
				_globalTransformMatrix.Ty = _global.Y = parentMatrix.D * y + parentMatrix.B * x + parentMatrix.Ty;

				// With FixedRotation the parent's skew is left out, so the object keeps its own
				// rotation whatever the parent does.
				if (FixedRotation)
				{
					_global.SkewX = _origin.SkewX + _offset.SkewX + _tween.SkewX;
					_global.SkewY = _origin.SkewY + _offset.SkewY + _tween.SkewY;
				}
				else
				{
					_global.SkewX = _origin.SkewX + _offset.SkewX + _tween.SkewX + _parent._global.SkewX;
					_global.SkewY = _origin.SkewY + _offset.SkewY + _tween.SkewY + _parent._global.SkewY;
				}

				// Parent scale is inherited only when the parent's ScaleMode is at least this
				// object's _scaleType.
				if (_parent.ScaleMode >= _scaleType)
				{
					_global.ScaleX *= _parent._global.ScaleX;
					_global.ScaleY *= _parent._global.ScaleY;
				}
			}
			else
			{
				_globalTransformMatrix.Tx = _global.X = _origin.X + _offset.X + _tween.X;
				_globalTransformMatrix.Ty = _global.Y = _origin.Y + _offset.Y + _tween.Y;

				_global.SkewX = _origin.SkewX + _offset.SkewX + _tween.SkewX;
				_global.SkewY = _origin.SkewY + _offset.SkewY + _tween.SkewY;
			}

			// The X axis follows SkewY and the Y axis follows SkewX: with ScaleX 1 and SkewY 0, A
			// is 1 and B is 0.
			_globalTransformMatrix.A = _global.ScaleX * (float)Math.Cos(_global.SkewY);
			_globalTransformMatrix.B = _global.ScaleX * (float)Math.Sin(_global.SkewY);
			_globalTransformMatrix.C = -_global.ScaleY * (float)Math.Sin(_global.SkewX);
			_globalTransformMatrix.D = _global.ScaleY * (float)Math.Cos(_global.SkewX);
		}
	}

}
