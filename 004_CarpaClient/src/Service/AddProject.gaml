<Form>
  <TextEdit Name="projName" />
  <Button Name="__button1" Text="btnNext" />
</Form>
