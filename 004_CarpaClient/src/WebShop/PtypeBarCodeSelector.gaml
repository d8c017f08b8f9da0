<Form>
  <HiddenField Name="pname" />
  <HiddenField Name="cname" />
  <HiddenField Name="sname" />
  <HiddenField Name="sbarcode" />
  <XWSelectorEdit Name="Ptype" />
  <TextEdit Name="txtSystemCode" />
  <Button Name="btnSearchLocal" Text="btnSearch_Click" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="save" />
</Form>
