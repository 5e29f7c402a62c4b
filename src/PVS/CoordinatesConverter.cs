/*
 * Builds a 4x4 transform held as float rows and applies it to Point3D values. identity, translate,
 * scale, rotate and pProjection change the matrix in place, mostly by combining rows, so each new
 * step acts after the earlier ones. toViewing instead combines columns. convert then maps a point
 * with the top three rows, treating it as (x, y, z, 1). The float-angle overloads take degrees,
 * while the (cos, sin) overloads take precomputed values.
 */
using System; 

namespace PVS { 
    public partial class CoordinatesConverter  
    { 
        /// <summary>
        /// Indexed matrix[row][col]; a point is a column vector, so row r yields output coordinate
        /// r.
        /// </summary>
        private float[][] matrix; 
        private float toRadian; 

        public CoordinatesConverter() 
        { 
            matrix = new float[4][]; 
            matrix[0] = new float[4]; 
            matrix[1] = new float[4]; 
            matrix[2] = new float[4]; 
            matrix[3] = new float[4]; 
            // Equals π/180, about 0.01745, so 90 degrees becomes about 1.5708 radians.
            toRadian = (float)( 1 / ( 360 / ( 2 * Math.PI) )); 
            this.identity(); 
        } 
        public void identity() 
        { 
            for (int row = 0; row < 4; row++) 
            { 
                for (int col = 0; col < 4; col++) 
                { 
                    matrix[row][col] = (row == col) ? 1 : 0; 
                } 
            } 
        } 



        public void translate(float dx, float dy, float dz) 
        { 
            this.translateX(dx); 
            this.translateY(dy); 
            this.translateZ(dz); 
        } 

        /// <summary>
        /// Leaves z unchanged; rotate(Point3D, float) relies on this.
        /// </summary>
        public void translate(float dx, float dy) 
        { 
            this.translateX(dx); 
            this.translateY(dy); 
        } 
        public void translate(Point3D p) 
        { 
            this.translateX(p.getX()); 
            this.translateY(p.getY()); 
            this.translateZ(p.getZ()); 
        } 
        public void inverseTranslate(Point3D p) 
        { 
            this.translateX(-p.getX()); 
            this.translateY(-p.getY()); 
            this.translateZ(-p.getZ()); 
        } 


        public void scale(float sx, float sy, float sz) 
        { 
            this.scaleX(sx); 
            this.scaleY(sy); 
            this.scaleZ(sz); 
        } 
        public void scale(float s) 
        { 
            this.scaleX(s); 
            this.scaleY(s); 
            this.scaleZ(s); 
        } 

        /// <summary>
        /// Mixes rows 1 and 2, so a mapped point gets y' = cos·y + sin·z and z' = -sin·y + cos·z,
        /// applied after the earlier steps. p0 and p1 keep the old values because row 1 is
        /// overwritten first.
        /// </summary>
        public void rotateX(float cost, float sint) 
        { 
            for (int i = 0; i < 4; i++) 
            { 
                float p0 = matrix[1][i]; 
                float p1 = matrix[2][i]; 
                matrix[1][i] = p0 * cost + p1 * sint; 
                matrix[2][i] = -p0 * sint + p1 * cost; 
            } 
        }
        /// <summary>
        /// Same scheme on rows 0 and 2: x' = cos·x - sin·z and z' = sin·x + cos·z.
        /// </summary>
        public void rotateY(float cost, float sint)
        { 
            for (int i = 0; i < 4; i++) 
            { 
                float p0 = matrix[0][i]; 
                float p1 = matrix[2][i]; 
                matrix[0][i] = p0 * cost - p1 * sint; 
                matrix[2][i] = p0 * sint + p1 * cost; 
            } 
        }
        /// <summary>
        /// Rows 0 and 1: x' = cos·x + sin·y and y' = -sin·x + cos·y. With 90 degrees, (1, 0, 0)
        /// maps to about (0, -1, 0).
        /// </summary>
        public void rotateZ(float cost, float sint)
        {
            for (int i = 0; i < 4; i++)
            {
                float p0 = matrix[0][i];
                float p1 = matrix[1][i];
                matrix[0][i] = p0 * cost + p1 * sint;
                matrix[1][i] = -p0 * sint + p1 * cost;
            }
        }
        public void rotateX(float rx)
        {
            // C# % keeps the sign, so -450 becomes -90 and 450 becomes 90.
            rx = rx % 360;
            rx *= toRadian;
            float cost = (float)Math.Cos(rx);
            float sint = (float)Math.Sin(rx);
            this.rotateX(cost, sint);
        }
        public void rotateY(float ry)
        {
            ry = ry % 360;
            ry *= toRadian;
            float cost = (float)Math.Cos(ry);
            float sint = (float)Math.Sin(ry);
            this.rotateY(cost, sint);
        }
        public void rotateZ(float rz)
        {
            rz = rz % 360;
            rz *= toRadian;
            float cost = (float)Math.Cos(rz);
            float sint = (float)Math.Sin(rz);
            this.rotateZ(cost, sint);
        }
        /// <summary>
        /// Applies one angle about X, then about Y, then about Z.
        /// </summary>
        public void rotate(float r) 
        { 
            r = r % 360; 
            r *= toRadian; 
            float cost = (float)Math.Cos(r); 
            float sint = (float)Math.Sin(r); 
            this.rotateX(cost, sint); 
            this.rotateY(cost, sint); 
            this.rotateZ(cost, sint); 
        }
        /// <summary>
        /// Moves pt's x and y to the origin, rotates about Z and moves back, which turns about the
        /// line through pt parallel to Z.
        /// </summary>
        public void rotate(Point3D pt, float r) 
        { 
            this.translate(-pt.getX(), -pt.getY()); 
            this.rotateZ(r); 
            this.translate(pt.getX(), pt.getY()); 
        } 
        /// <summary>
        /// Moves pt1 to the origin and applies an X and a Y rotation built from the unit direction
        /// from pt1 to pt2. It then turns by r about Z, repeats the Y and X rotations with negated
        /// sines in reverse order, and moves back.
        /// </summary>
        public void rotate(Point3D pt1, Point3D pt2, float r) 
        { 
            Point3D vec = pt2.getMinus(pt1); 
            vec.toUnit(); 
            float cy, sy, cosY, sinY; 
            // When the direction is parallel to X, nZy is 0 and cy and sy become NaN.
            float nZy = (float)Math.Sqrt(vec.getY() * vec.getY() + vec.getZ() * vec.getZ()); 
            cy = vec.getZ()/nZy; 
            sy = vec.getY()/nZy; 
            cosY = nZy; 
            sinY = - vec.getX(); 

            this.inverseTranslate(pt1); 
            this.rotateX(cy, sy); 
            this.rotateY(cosY, sinY); 
            this.rotateZ(r); 

            this.rotateY(cosY, -sinY); 
            this.rotateX(cy, -sy); 
            this.translate(pt1); 
        }
        /// <summary>
        /// For each column, rows 0, 1 and 3 become -zc times themselves plus row 2 scaled by xc, yc
        /// and 1, and row 2 becomes 0. From identity with centre (0, 0, -10), point (1, 2, 3) gives
        /// 10, 20, 0 and 13 in rows 0 to 3; convert reads only the first three.
        /// </summary>
        public void pProjection(float xc, float yc, float zc)
        {
            for (int i = 0; i < 4; i++) 
            { 
                // Saved because row 2 is zeroed before row 3 uses it in the same iteration.
                float x_2 = matrix[2][i]; 
                matrix[0][i] = -zc * matrix[0][i] + x_2 * xc; 
                matrix[1][i] = -zc * matrix[1][i] + x_2 * yc; 
                matrix[2][i] = 0; 
                matrix[3][i] = -zc * matrix[3][i] + x_2; 
            } 
        }
        public void pProjection(Point3D p)
        { 
            this.pProjection(p.getX(), p.getY(), p.getZ()); 
        }

        /// <summary>
        /// n and v are normalised and v is overwritten, so the caller's points change.
        /// </summary>
        public void toViewing(Point3D n, Point3D v, Point3D o)
        { 
            this.inverseTranslate(o); 
            n.toUnit(); 
            v.toUnit(); 
            // U = v × n; v then becomes n × U, which makes it perpendicular to n.
            Point3D U = new Point3D( 
                    v.getY() * n.getZ() - v.getZ() * n.getY(), 
                    v.getZ() * n.getX() - v.getX() * n.getZ(), 
                    v.getX() * n.getY() - v.getY() * n.getX() 
                ); 
            v.setPoint( 
                    n.getY() * U.getZ() - n.getZ() * U.getY(), 
                    n.getZ() * U.getX() - n.getX() * U.getZ(), 
                    n.getX() * U.getY() - n.getY() * U.getX() 
                ); 

            // Updates columns, not rows. The basis change (U·p, v·p, n·p) therefore acts on a
            // point before the steps already in the matrix, including the inverse translation
            // above.
            for (int i = 0; i < 4; i++) 
            { 
                float x1 = matrix[i][0]; 
                float x2 = matrix[i][1]; 
                float x3 = matrix[i][2]; 
                matrix[i][0] = x1 * U.getX() + x2 * v.getX() + x3 * n.getX(); 
                matrix[i][1] = x1 * U.getY() + x2 * v.getY() + x3 * n.getY(); 
                matrix[i][2] = x1 * U.getZ() + x2 * v.getZ() + x3 * n.getZ(); 
            } 
        }

        /// <summary>
        /// Uses rows 0 to 2 with an implied w of 1; row 3 is not read and nothing is divided by it.
        /// </summary>
        public Point3D convert(Point3D pnt) 
        { 
            Point3D ret = new Point3D 
                ( 
                    pnt.getX() * this.matrix[0][0] + 
                    pnt.getY() * this.matrix[0][1] + 
                    pnt.getZ() * this.matrix[0][2] + 
                    this.matrix[0][3], 
                    pnt.getX() * this.matrix[1][0] + 
                    pnt.getY() * this.matrix[1][1] + 
                    pnt.getZ() * this.matrix[1][2] + 
                    this.matrix[1][3], 
                    pnt.getX() * this.matrix[2][0] + 
                    pnt.getY() * this.matrix[2][1] + 
                    pnt.getZ() * this.matrix[2][2] + 
                    this.matrix[2][3] 
                ); 
            
            return ret; 
        }
    } 
}
