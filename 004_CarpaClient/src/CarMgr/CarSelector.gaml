<Form>
  <HiddenField Name="id" />
  <HiddenField Name="fullname" />
  <HiddenField Name="btypeid" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <Button Name="btnAdd" Text="doAddCar" />
  <HSpacer Name="HSpacerAdd" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
