/*
 * Mutable 2D and 3D float vectors serve as points and directions. In-place methods such as plus,
 * minus, mul, div, rotate and toUnit change this object, while the get methods return new objects
 * and leave this one untouched. Point2D adds angles in radians, projection onto a line, tangent
 * and bisector constructions, and rounding to System.Drawing.Point. Point3D adds a random offset.
 */
using System;
using System.Drawing;

/** PVS 라이브러리의 일부
 * 이차원 및 삼차원 좌표 클래스와 좌표 변환행렬을 지원하는 libr. 클래스. */

namespace PVS 
{ 
    public class Point2D 
    { 
        private float x; 
        private float y; 

        public Point2D() 
        { 
            this.setPoint(0, 0); 
        } 

        public Point2D(float px, float py) 
        { 
            this.setPoint(px, py); 
        } 

        public Point2D(Point2D p) 
        { 
            this.setPoint(p); 
        } 

        public void setX(float px) { this.x = px; } 
        public void setY(float py) { this.y = py; } 
        public void setPoint(float px, float py) 
        { 
            this.x = px; 
            this.y = py; 
        } 
        public void setPoint(Point2D p) 
        { 
            this.x = p.getX(); 
            this.y = p.getY(); 
        } 

        public float getX() { return x; } 
        public float getY() { return y; } 

        // 벡터의 연산(plus minus mul div) 및 간단한 상식적인 벡터 관련 연산등들
        public void plus(float px, float py) 
        { 
            this.x += px; 
            this.y += py; 
        } 

        public void minus(float px, float py) 
        { 
            this.x -= px; 
            this.y -= py; 
        } 
        public void mul(float mx, float my) 
        { 
            this.x *= mx; 
            this.y *= my; 
        } 
        public void div(float mx, float my) 
        { 
            // Skips when either factor is 0, leaving both coordinates unchanged; toUnit therefore
            // leaves (0, 0) as it is.
            if (mx != 0 && my != 0) 
            { 
                this.x /= mx; 
                this.y /= my; 
            } 
        } 
        public void plus(float p) 
        { 
            this.plus(p, p); 
        } 
        public void minus(float m) 
        { 
            this.minus(m, m); 
        } 
        public void mul(float m) 
        { 
            this.mul(m, m); 
        } 
        public void div(float m) 
        { 
            this.div(m, m); 
        } 

        public void plus(Point2D p) 
        { 
            this.plus(p.x, p.y); 
        } 

        public void minus(Point2D p) 
        { 
            this.minus(p.x, p.y); 
        } 
        public void mul(Point2D p) 
        { 
            this.mul(p.x, p.y); 
        } 
        public void div(Point2D p) 
        { 
            this.div(p.x, p.y); 
        } 
        public Point2D getPlus(Point2D p) 
        { 
            Point2D ret = new Point2D(this.x + p.x, this.y + p.y); 
            return ret; 
        } 
        public Point2D getPlus(float xVal, float yVal) 
        { 
            Point2D ret = new Point2D(this.x + xVal, this.y + yVal); 
            return ret; 
        } 
        public Point2D getMinus(Point2D p) 
        { 
            Point2D ret = new Point2D(this.x - p.x, this.y - p.y); 
            return ret; 
        } 
        public Point2D getMul(Point2D p) 
        { 
            Point2D ret = new Point2D(this.x * p.x, this.y * p.y); 
            return ret; 
        } 
        /// <summary>
        /// Unlike div, this has no zero check, so a zero component of p yields infinity or NaN.
        /// </summary>
        public Point2D getDiv(Point2D p) 
        { 
            Point2D ret = new Point2D(this.x / p.x, this.y / p.y); 
            return ret; 
        } 
        public Point2D getRotate(Point2D center, double angle) 
        { 
            Point2D ret = new Point2D(this); 
            ret.rotate(center, angle); 
            return ret; 
        } 

        public float getMagnitude() 
        { 
            return (float)Math.Sqrt(x * x + y * y); 
        } 
        public float getDoubleMagnitude() 
        { 
            return x * x + y * y; 
        } 
        /// <summary>
        /// (3, 4) becomes (0.6, 0.8).
        /// </summary>
        public void toUnit() 
        { 
            div(getMagnitude()); 
        } 
        /// <summary>
        /// Angle in radians, counter-clockwise on y-up axes: (1, 0) turned by π/2 gives about (0,
        /// 1). backUpVal keeps the old x because x is overwritten first.
        /// </summary>
        public void rotate(double angle) 
        { 
            if (angle != 0) 
            { 
                double sinAngle = Math.Sin(angle); 
                double cosAngle = Math.Cos(angle); 
                float backUpVal = this.x; 
                this.x = (float)(this.x * cosAngle - this.y * sinAngle); 
                this.y = (float)(backUpVal * sinAngle + this.y * cosAngle); 
            } 
        } 
        /// <summary>
        /// Shifts center to the origin, turns, then shifts back; scale below follows the same
        /// pattern.
        /// </summary>
        public void rotate(Point2D center, double angle) 
        { 
            this.minus(center); 
            this.rotate(angle); 
            this.plus(center) ; 
        } 
        public void scale(Point2D center ,float size)
        {
            this.minus(center);
            this.x *= size;
            this.y *= size;
            this.plus(center);
        }
        public float getDistance(Point2D p) 
        { 
            return this.getMinus(p).getMagnitude(); 
        } 
        public bool isEqualTo(Point2D p) 
        { 
            return p.x == this.x && p.y == this.y; 
        } 
        /// <summary>
        /// Dot product of p and this.
        /// </summary>
        public float getInnerPoint(Point2D p) 
        { 
            float ret = p.getX() * x + p.getY() * y; 
            return ret; 
        } 
        /// <summary>
        /// Adds 0.5 and truncates toward zero: 2.5 gives 3, while -1.7 gives -1.
        /// </summary>
        public int getIntX() 
        { 
            return (int)(x + 0.5); 
        } 
        public int getIntY() 
        { 
            return (int)(y + 0.5); 
        } 
        /// <summary>
        /// Shifts negative angles up by 2π, giving [0, 2π): -3π/4 becomes 5π/4.
        /// </summary>
        public double getMinusAnglePtoP(Point2D p2) 
        { 
            double ret = getAnglePtoP(p2); 
            
            if (ret < 0) 
            { 
                ret = Math.PI * 2 + ret; 
            } 
            return ret; 
        } 
        public double getMinusAnglePtoP(Point2D p1, Point2D p2) 
        { 
            double ret = this.getAnglePtoP(p1, p2); 
            
            if (ret < 0) 
            { 
                ret = Math.PI * 2 + ret; 
            } 
            return ret; 
        } 
        /// <summary>
        /// Shifts positive angles down by 2π, giving [-2π, 0]: π/2 becomes -3π/2.
        /// </summary>
        public double getPlusAnglePtoP(Point2D p2) 
        { 
            double ret = this.getAnglePtoP(p2); 
            
            if (ret > 0) 
            { 
                ret = ret - Math.PI * 2; 
            } 
            return ret; 
        } 
        public double getPlusAnglePtoP(Point2D p1, Point2D p2) 
        { 
            double ret = this.getAnglePtoP(p1, p2); 
            
            if (ret > 0) 
            { 
                ret = ret - Math.PI * 2; 
            } 
            return ret; 
        } 
        /// <summary>
        /// Angle at this, measured from the direction toward p1 to the direction toward p2.
        /// </summary>
        public double getAnglePtoP(Point2D p1, Point2D p2) 
        { 
            Point2D a1 = new Point2D(p1); 
            Point2D a2 = new Point2D(p2); 
            a1.minus(this); 
            a2.minus(this); 
            return a1.getAnglePtoP(a2); 
        } 
        /// <summary>
        /// Signed angle from this to p in [-π, π). outer is the sine and inner the cosine of the
        /// angle between the unit vectors, and the branches pick the quadrant. (1, 0) to (0, 1)
        /// gives π/2; (1, 0) to (-1, -1) gives -π - asin(-0.707) = -3π/4.
        /// </summary>
        public double getAnglePtoP(Point2D p)
        {
            Point2D a1 = new Point2D(this);
            Point2D a2 = new Point2D(p);
            a1.toUnit();
            a2.toUnit();
            float outer = a1.getX() * a2.getY() - a1.getY() * a2.getX();
            float inner = a1.getX() * a2.getX() + a1.getY() * a2.getY();

            // Parallel vectors give 0 and opposite ones -π. A zero vector also lands here, with
            // inner 0, and gives -π.
            if (outer == 0)
            {
                if (inner > 0)
                {
                    return 0;
                }
                return -Math.PI;
            }
            if (inner == 0)
            {
                if (outer > 0)
                {
                    return Math.PI / 2;
                }
                return -Math.PI / 2;
            }
            if (outer > 0 && inner > 0)
            {
                return Math.Asin(outer);
            }
            if (outer > 0 && inner < 0)
            {
                return Math.Acos(inner);
            }
            if (outer < 0 && inner < 0)
            {
                return -Math.PI - Math.Asin(outer);
            }
            if (outer < 0 && inner > 0)
            {
                return Math.Asin(outer);
            }
            // Reached only when outer or inner is NaN.
            return 0;
        }
        /// <summary>
        /// Foot of the perpendicular from this onto the line through startPosition along hVector.
        /// With startPosition (0, 0), hVector (2, 0) and this (3, 4), the result is (3, 0).
        /// </summary>
        public Point2D getCoordinateElement(Point2D startPosition, Point2D hVector) 
        { 
            Point2D aposition = new Point2D(hVector); 
            aposition.toUnit(); 
            Point2D start2pos = getMinus(startPosition); 
            aposition.mul(start2pos.getX() * aposition.getX() + start2pos.getY() * aposition.getY()); 
            return startPosition.getPlus(aposition); 
        }
        /// <summary>
        /// Returns a point on the perpendicular bisector of this and otherPos, at distance
        /// obliqueSize from both. With this (0, 0), otherPos (6, 0) and obliqueSize 5: center is
        /// (3, 0), the half-vector (-3, 0) turns to (0, 3), is scaled by 4/3 to (0, 4) and is
        /// shifted to (3, 4).
        /// </summary>
        public Point2D getCrossVecter(Point2D otherPos, double obliqueSize)
        {
            Point2D center = new Point2D(this);
            center.plus(otherPos);
            center.div(2);
            Point2D start2pos = new Point2D(this);
            start2pos.minus(center);
            float backupX = start2pos.x;
            start2pos.x = start2pos.y;
            start2pos.y = -backupX;
            float size = start2pos.getMagnitude();

            // When obliqueSize is below half the distance between the points, the square root is
            // NaN.
            start2pos.mul((float)Math.Sqrt(obliqueSize * obliqueSize - size * size) / size);
            start2pos.plus(center);
            return start2pos;
        }
        
        /// <summary>
        /// Moves this along the line from p so that it lies distance away from p. If this equals p,
        /// it stays at p, since toUnit leaves a zero vector unchanged.
        /// </summary>
        public void resetDistnace(Point2D p, float distance)
        { 
            this.minus(p); 
            this.toUnit(); 
            this.mul(distance); 
            this.plus(p); 
        }
        /// <summary>
        /// A point exactly on the circle counts as included.
        /// </summary>
        public bool isIncluded(Point2D center, double radius)
        {
            if (getDistance(center) <= radius)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// From this point outside the circle, finds the tangent point on the ccw or clockwise side
        /// and takes the line through both points. It reads that line's y at xVal and returns the
        /// larger (max) or smaller of that and yVal. Center (0, 0), radius 1, this (2, 0), ccw:
        /// angle acos(0.5) = π/3, tangent point (0.5, 0.866), slope -0.577, y at xVal 0 is 1.155.
        /// With yVal 0 and max, it returns 1.155.
        /// </summary>
        public float getCrossedLine(Point2D center, float radius, float xVal, float yVal, bool ccw, bool max)
        {
            Point2D cpos = new Point2D(center);
            Point2D ps = new Point2D(x - cpos.getX(), y - cpos.getY());//vector
            // Inside the circle the ratio exceeds 1 and Acos returns NaN.
            double angle = Math.Acos(radius / ps.getMagnitude());
            ps.rotate(ccw ? angle : -angle);//rotate
            ps.toUnit();
            ps.mul(radius);
            ps.plus(cpos);//crossed Point. with Half Line
            // A vertical line has no slope, so yVal is returned unchanged.
            if (ps.getX() == x)
            {
                return yVal;
            }
            float slop = ((ps.getY() - y) / (ps.getX() - x));
            float YVal = slop * (xVal - x) + y;
            yVal = (max ? Math.Max(yVal, YVal) : Math.Min(yVal, YVal));
            return yVal;
        }
        public string toString()
        {
            return "x: " + getX().ToString() + ", y: " + getY().ToString();
        }

        public Point getIntPoint()
        {
            return new Point(this.getIntX(), this.getIntY());
        }

    }

    public class Point3D 
    { 
        private float x; 
        private float y; 
        private float z; 

        public Point3D() 
        { 
            this.setPoint(0, 0, 0); 
        } 

        public Point3D(float px, float py, float pz) 
        { 
            this.setPoint(px, py, pz); 
        } 
        public Point3D(float px, float py) 
        { 
            this.setPoint(px, py, 0); 
        } 
        public Point3D(Point3D p) 
        { 
            this.setPoint(p); 
        } 

        public void setX(float px) { this.x = px; } 
        public void setY(float py) { this.y = py; } 
        public void setZ(float pz) { this.z = pz; } 
        public void setPoint(float px, float py, float pz) 
        { 
            this.x = px; 
            this.y = py; 
            this.z = pz; 
        } 
        /// <summary>
        /// z keeps its current value.
        /// </summary>
        public void setPoint(float px, float py) 
        { 
            this.x = px; 
            this.y = py; 
        } 
        public void setPoint(Point3D p) 
        { 
            this.x = p.getX(); 
            this.y = p.getY(); 
            this.z = p.getZ(); 
        } 

        public float getX() { return x; } 
        public float getY() { return y; } 
        public float getZ() { return z; } 

        // 벡터의 연산(plus minus mul div) 및 간단한 상식적인 벡터 관련 연산등들
        public void plus(float px, float py, float pz) 
        { 
            this.x += px; 
            this.y += py; 
            this.z += pz; 
        } 
        public void minus(float px, float py, float pz) 
        { 
            this.x -= px; 
            this.y -= py; 
            this.z -= pz; 
        } 
        public void mul(float mx, float my, float mz) 
        { 
            this.x *= mx; 
            this.y *= my; 
            this.z *= mz; 
        } 
        /// <summary>
        /// Unlike Point2D.div there is no zero check, so toUnit on a zero vector makes every
        /// component NaN.
        /// </summary>
        public void div(float mx, float my, float mz) 
        { 
            this.x /= mx;
            this.y /= my; 
            this.z /= mz; 
        } 
        public void plus(float p) 
        { 
            this.plus(p, p, p); 
        } 
        public void minus(float m) 
        { 
            this.minus(m, m, m); 
        } 
        public void mul(float m) 
        { 
            this.mul(m, m, m); 
        } 
        public void div(float m) 
        { 
            this.div(m, m, m); 
        }

        public void plus(Point3D p)
        {
            this.plus(p.x, p.y, p.z);
        }
        public void minus(Point3D p)
        {
            this.minus(p.x, p.y, p.z);
        }
        public void mul(Point3D p)
        {
            this.mul(p.x, p.y, p.z);
        }
        public void div(Point3D p)
        {
            this.div(p.x, p.y, p.z);
        }
        public Point3D getPlus(Point3D p) 
        { 
            Point3D ret = new Point3D(this.x + p.x, this.y + p.y, this.z + p.z); 
            return ret; 
        }
        public Point3D getMinus(Point3D p)
        {
            Point3D ret = new Point3D(this.x - p.x, this.y - p.y, this.z - p.z);
            return ret;
        }
        public Point3D getMul(Point3D p)
        {
            Point3D ret = new Point3D(this.x * p.x, this.y * p.y, this.z * p.z);
            return ret;
        }
        public Point3D getDiv(Point3D p)
        {
            Point3D ret = new Point3D(this.x / p.x, this.y / p.y, this.z / p.z);
            return ret;
        }

        public float getMagnitude() 
        { 
            return (float)Math.Sqrt(x * x + y * y + z * z); 
        } 
        public void toUnit() 
        { 
            this.div(this.getMagnitude()); 
        } 

        public float getDistance(Point3D p) 
        { 
            return getMinus(p).getMagnitude(); 
        } 
        public bool isEqualTo(Point3D p) 
        { 
            return p.x == this.x && p.y == this.y && p.z == this.z; 
        }
        /// <summary>
        /// Seeded with the current millisecond plus plag, so calls in the same millisecond with the
        /// same plag add the same offsets. Each offset is a whole number in [-width, width), and a
        /// negative width makes Next throw.
        /// </summary>
        public void randomDispose(int width, int plag)
        {
            Random d_ran = new Random(System.DateTime.Now.Millisecond + plag);
            this.plus(
                (float)(d_ran.Next(-width, width)),
                (float)(d_ran.Next(-width, width)),
                (float)(d_ran.Next(-width, width))
                );
        }
    } 
}
