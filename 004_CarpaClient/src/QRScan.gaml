<Form>
  <TextEdit Name="QRData" />
</Form>
