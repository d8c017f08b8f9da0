<Form>
  <DropDownEdit Name="catalogTypeId" />
  <ListBox Name="catalogChildList" />
  <Button Name="btnUp" Text="DoBtnUpClick" />
  <Button Name="btnDown" Text="DoBtnDownClick" />
  <Button Name="btnOk" Text="First click" />
  <CloseButton Name="btnClose" />
</Form>
