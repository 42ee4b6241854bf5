using UnityEngine;
using System.IO;
using System;

//script que ejecuta una imagen guardada con anterioridad
//esta en la carpeta librery , screen "numero"
//para cambiar de pantalla se puede llamar a este script sin mas que usar los botopnes left o right

public class CargarImagen : MonoBehaviour {
	
	public	Texture textub;
	/// <summary>
	/// Number of the next file to load. Files are Screen&lt;num&gt;.png in persistentDataPath.
	/// </summary>
	public	int num = 0;
	public Texture[] textu = new Texture[4];
	

	void Start () {
	
		
		// Loads Screen0 to Screen3, leaving num at 4.
		for(int i=0;i<4;i++){
			CargaFichero();//se carga el numero de fichero insertado
			textu[i]=textub;//se mete la textura en el array
			num++;//se incrementa para que la proxima, busque  el siguiente fichero guardado
		}
		
	}
	
	
	void Update (){
		if (Input.GetKey("escape"))
            Application.LoadLevel ("menu0");//teclado aunque los botones estan en el OnGui y en candroid el boton para atras en el teclado o touch normal se ejecuta lo mismo
	}
	
	
	void OnGUI ()
	{		//muestra hasta 4 imagenes con el número que tengan, 
			for (int j=0;j<2;j++){
				for (int i=0;i<2;i++){
					// Slot j*2+i fills column j and row i: slot 0 is top-left, slot 1 bottom-left,
					// and slot 2 top-right. A missing file leaves a null slot, and nothing is
					// drawn there.
					if (textu[j*2+i])
						GUI.DrawTexture(new Rect(Screen.width*0.5f*j, Screen.height*0.5f*i, Screen.width*0.5f, Screen.height*0.5f), textu[j*2+i] );
				}
			}
			
			//botones para salir y navegar dentro de las imagenes
			if ( GUI.Button( new Rect( 0,0, Screen.width*0.1f, Screen.height*0.1f),"Salir")) 	{
	           Application.LoadLevel ("menu0");  
			}
			// num is one past the shown page: "->" loads the next four files and "<-" the four
			// before the shown page, each into the slots in order. A number with no file leaves
			// its slot null.
			if ( GUI.Button( new Rect(0, Screen.height*  0.2f, Screen.width*0.1f,Screen.height*0.8f ),"<-" ) ) {
				num-=8;
	            for(int i=0;i<4;i++){
					CargaFichero();
					textu[i]=textub;	
					num++;
				}
	        }
			if ( GUI.Button( new Rect( Screen.width*  0.9f,0, Screen.width*0.1f,Screen.height),"->") ) {
	            for(int i=0;i<4;i++){
					CargaFichero();
					textu[i]=textub;
					num++;
				}
			}

	
	}
	
	//funcion para buscar y cargar el texture en la ruta especifica segun su numero de imagen en especifico
	void CargaFichero(){
		string nombre=Convert.ToString(num);//se convierten a String el número de pantalla
		string ruta = Application.persistentDataPath+"/";//ruta del fichero
		
		// The name is Screen followed by the decimal number, e.g. num 3 reads Screen3.png.
		FileInfo informacion = new FileInfo(ruta+"Screen"+nombre+".png");//detecta el fichero que se le pide
		if(informacion.Exists==true){//si existe se procede a cargarlo en la textura
			FileStream fsCarga = new FileStream(ruta+"Screen"+nombre+".png",FileMode.OpenOrCreate,FileAccess.ReadWrite);//carga el fichero
			byte[] buf = new byte[fsCarga.Length];//array de bytes para guardar la imagen que queremos cargar
			fsCarga.Read(buf, 0, buf.Length);//leo dentro de la imagen y la guardo en el buffer de bytes
			
			// LoadImage replaces the 4x4 size with the size of the decoded image.
			Texture2D	texture = new Texture2D(4, 4);//se crea una texture vacia en la que se guardara mas adelante
			texture.LoadImage(buf);//carga la imagen que guardamos dentro del buffer de bytes en la variable texture que es in texture2D
			
			
			fsCarga.Close();//se cierra la comunicacion de memoria con el fichero guardado en la libreria
			textub=texture;	//guarda la variable texture2D en otra de tipo texture para poder usarla desde el resto del script
		}
		else{//si no hay ningun fichero lo deja en auentico NULO
			// Null marks the slot as empty for OnGUI.
			textub=null;	
		}
		
	}//LLAVE DE CARGA DE PNG
}
