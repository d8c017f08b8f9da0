<Form>
  <Button Name="__button1" Text="The criteria are captured from this form before DoOk closes it" />
  <DropDownEdit Name="nupname" />
  <DropDownEdit Name="nnowname" />
</Form>
