<Form>
  <DropDownEdit Name="unittype" />
  <XWSelectorEdit Name="stype" />
  <NumberEdit Name="edprebuyprice1" />
  <NumberEdit Name="edprebuyprice2" />
  <NumberEdit Name="edprebuyprice3" />
  <NumberEdit Name="edprebuyprice4" />
  <NumberEdit Name="edprebuyprice5" />
  <NumberEdit Name="edtopbuyprice" />
  <NumberEdit Name="edpresaleprice1" />
  <NumberEdit Name="edpresaleprice2" />
  <NumberEdit Name="edpresaleprice3" />
  <NumberEdit Name="edpresaleprice4" />
  <NumberEdit Name="edpresaleprice5" />
  <NumberEdit Name="edpresaleprice6" />
  <NumberEdit Name="edpresaleprice7" />
  <NumberEdit Name="edpresaleprice8" />
  <NumberEdit Name="edpresaleprice9" />
  <NumberEdit Name="edpresaleprice10" />
  <HPanel Name="RecpricePanel" />
  <NumberEdit Name="edrecprice" />
  <NumberEdit Name="edretailprice" />
  <NumberEdit Name="edtopsaleprice" />
  <NumberEdit Name="edlowsaleprice" />
  <HPanel Name="showrefer" />
  <NumberEdit Name="edreferprice" />
</Form>
